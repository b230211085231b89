using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace Altetro
{
    /// <summary>Slijedi deklaracija klase IntEdit koja naslijeduje TextBox kontrolu dostupnu u Formama.
    /// Promjene se rade u dva navrata. Prvo se klasa naslijedi, preimenuju joj se handleri te se navede da klasa naslijedi TextBox
    /// U konstuktoru se inicijaliziraju potrebne varijable te se navode handleri novih metoda koji će raditi specifičnosti nove kontrole.
    /// Treba velike pažnje kod prepisivanja promjenljivih iz kontrola (U CS nema makroa kao u VFP) što se sve ne prepisuje u novu klasu. Druge promjene neće biti potrebne dok se ne 
    /// počnu dodavati novi propertiji koji su nam hitniji od trenutka spremanja kontrole.
    /// </summary>
    [ToolboxBitmap(typeof(Label))]
    public class IntEdit : TextBox
    {
        /// <summary>
        /// Holds the value last set through Value or parsed on Leave; typing alone does not update
        /// it.
        /// </summary>
        private int _value;
        public bool AllowNegative;
        /// <summary>
        /// Formatiranje stringa okida se u trenutku poziva funkcije ToString();
        /// </summary>
        private string _format="0";


        /// <summary>Konstruktor klase IntEdit koja je istovjetna klasi TextBox</summary>
        public IntEdit()
        {
            // Inicijalizacija TextBoxa.
            TextAlign = HorizontalAlignment.Right;
            // The control starts showing zero so that Value and Text agree before any input.
            Text = "0";
            // Ten characters fit every positive int, but a leading minus can make the text exceed
            // the int range and parse to zero on Leave.
            MaxLength = 10;
            Size = new System.Drawing.Size(100, 26);
            // Navođenje handlera koji se odnose na unos. Prilikom koda potrebno je ovisno o 
            // potrebama onemogućiti handlere koje ne trebaju.
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(KeyPress_IntEdit);
            this.Leave += new System.EventHandler(LeaveIntEdit);
        }
        /// <summary>Property Value obogaćuje kontrolu za numerički property koji se vraća
        /// kao numerička vrijednost, nadvladava standardni text Property kao tip string </summary>
        [Category("Appearance"), Description("Izražava numeričku vrijednost text propertya."),DefaultValue(0), System.Reflection.Obfuscation(Feature = "renaming")]
        public int Value
        {
            // The text is formatted with DisplayMask; the default "0" shows zero as "0".
            set { _value = value; Text = _value.ToString(DisplayMask); }
            get { return _value; }
        }
        [Category("Appearance"), Description("Oblik na koji će se vrijednost objekta prikazat."),DefaultValue(0)]
        public string DisplayMask { set { _format = value; } get { return _format; } }

        /// <summary>
        /// Accepts only digits and Backspace; a minus is accepted only when AllowNegative is set
        /// and the caret is at the start or the box is empty.
        /// </summary>
        private void KeyPress_IntEdit(object sender, KeyPressEventArgs e)
        {
            int key = e.KeyChar;
            // Dopustiti upis brojeva, Backspace, i '-' znaka za negativne vrijednosti.
            if (key == 8 || key >= 48 && key <= 57)
                return;
            // Izvršava se samo ako je dopušteno negativno.
            if (this.AllowNegative)
            {
                if (key == 45)
                {
                    if (this.Text == "" || this.SelectionStart == 0) // treba vidjeti da li minus dolazi na početak stringa.
                        return;
                }
            }
            // Setting Handled suppresses every other key, including control characters such as
            // Ctrl+V; text pasted with the mouse is not filtered.
            e.Handled = true;
        }

        /// <summary>
        /// Normalises the text on leave: unparsable text becomes 0, then the formatted text is
        /// parsed back into the value.
        /// </summary>
        private void LeaveIntEdit(object sender, System.EventArgs e)
        {
            int xInt = 0;
            try
            { xInt = int.Parse(Text); }
            catch { }
            Text = xInt.ToString(_format);
            _value = int.Parse(Text);
        }
    }
}
