using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace Altetro
{/// <summary>Slijedi deklaracija klase DecEdit koja naslijeduje TextBox kontrolu dostupnu u Formama.
/// Promjene se rade u dva navrata. Prvo se klasa naslijedi, preimenuju joj se handleri te se navede da klasa naslijedi TextBox
/// U konstuktoru se inicijaliziraju potrebne varijable te se navode handleri novih metoda koji će raditi specifičnosti nove kontrole.
/// Treba velike pažnje kod prepisivanja promjenljivih iz kontrola (U CS nema makroa kao u VFP) što se sve ne prepisuje u novu klasu. Druge promjene neće biti potrebne dok se ne 
/// počnu dodavati novi propertiji koji su nam hitniji od trenutka spremanja kontrole.
/// </summary>
    [ToolboxBitmap(typeof(Label))]
    public class DecEdit : TextBox
    {
        /// <summary>
        /// Written by the setter and on Leave, but the Value getter parses Text and does not read
        /// this field.
        /// </summary>
        private decimal _value;
        private char _currencyChar;
        // Formatiranje stringa okida se u trenutku poziva funkcije ToString();
        private string _format = "0.00";  
        private int _precision = 2;


        /// <summary>Konstruktorr klase DecEdit.</summary>
        public DecEdit()
        {
            // Inicijalizacija TextBoxa.
            TextAlign = HorizontalAlignment.Right;
            // Assumes a culture where the comma is the decimal separator, as do the key filter and
            // the parsing.
            Text = "0,00";
            // Thirteen characters cap the length of the typed text, including the sign and the
            // comma.
            MaxLength = 13;
            Size = new System.Drawing.Size(130, 26);
            // Navođenje handlera koji se odnose na unos. Prilikom koda potrebno je ovisno o 
            // potrebama onemogućiti handlere koje ne trebaju.
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.KeyPress_DecEdit);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(KeyUp_DecEdit);
            this.Leave += new System.EventHandler(LeaveDecEdit);
        }
        /// <summary>Property Value obogaćuje kontrolu za numerički property koji se vraća
        /// kao numerička vrijednost, nadvladava standardni text Property kao tip string </summary>
        [System.Reflection.Obfuscation(Feature = "renaming"),Category("Appearance"), Description("Izražava numeričku vrijednost text propertya."), DefaultValue(0)] 
        public decimal Value
        {set{_value=value; string valueText = _value.ToString(); int commaPos = valueText.IndexOf(","); Text = _value.ToString(_format); if (commaPos > 0) 
                { Text = valueText.Substring(0, commaPos) + (valueText + "000").Substring(commaPos, _precision + 1); } }
         // Reading the value parses the current text; text that does not parse, such as a lone
         // "-", reads as 0.
         get{ if (this.Text.Length == 0) return 0; decimal result; decimal.TryParse(this.Text, out result); return result; }
    }
        /// <summary>Set or Get Currency Character</summary>
        [Category("Behavior"), Description("Gets or sets the character to use as a currency symbol when validating input."),DefaultValue('\0')]
        public char CurrencyChar { set { _currencyChar = value; } get { return _currencyChar; } }
        /// <summary>Set or get Precision, default= 2</summary>
        [Category("Behavior"),Description("Označava maksimalni broj znakova iza decimalnog zareza."),DefaultValue(2)]
        public int Precision { set { if (value < 0) throw new ArgumentOutOfRangeException("Property Precision", value.ToString(), "Vrijednost mora bit veča od 0");
                                 // Zero is accepted; only negative values throw.
                                 _precision = value; } 
                               get { return _precision; } }
        /// <summary>Set or get displaymask</summary>
        [Category("Appearance"), Description("Oblik na koji će se vrijednost objekta prikazat."), DefaultValue(0)]
        public string DisplayMask { set{_format=value;} get {return _format;} }

        /// <summary>
        /// Accepts digits and Backspace; the comma and minus are accepted only under the checks
        /// below.
        /// </summary>
        private void KeyPress_DecEdit(object sender, KeyPressEventArgs e)
        {
            int key = e.KeyChar;
            // Dopustiti upis brojeva, Backspace, ',' i '-' znaka.
            if (key == 8 || key >= 48 && key <= 57)    return;
            var itext = this.Text;
            if (key == 44)
            {
                // Accepts a comma while none is present yet, or when the selection replaces it.
                if (itext.IndexOf(",") == -1 || this.SelectedText.IndexOf(",") != -1)     return;
            }
            if (key == 45)
            {
                if (itext == "" || this.SelectionStart == 0) return;
            }
            // Setting Handled suppresses every key not accepted above, including control
            // characters such as Ctrl+V.
            e.Handled = true;
        }

        /// <summary>
        /// A lone comma or minus-comma gets a leading zero, with the caret after the comma, so the
        /// text stays parsable.
        /// </summary>
        private void KeyUp_DecEdit(object sender, KeyEventArgs e)
        {
            if (Text == ",")
            {
                Text = "0,";
                SelectionStart = 2;
            }
            if (Text == "-,")
            {
                Text = "-0,";
                SelectionStart = 3;
            }
        }

        /// <summary>
        /// Normalises the text on leave: unparsable text becomes 0, then it is formatted with
        /// DisplayMask and parsed back.
        /// </summary>
        private void LeaveDecEdit(object sender, System.EventArgs e)
        {
            decimal tempValue = 0;
            try
            { tempValue = decimal.Parse(Text); }
            catch { }
            Javi.Poruka(_format);
            Text = tempValue.ToString(_format);
            // Parsing back the formatted text makes the value hold exactly the displayed, rounded
            // number.
            _value = decimal.Parse(Text);
        }
    }
}
