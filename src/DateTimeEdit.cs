using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace Altetro
{
    /// <summary>Slijedi deklaracija klase DateTimeEdit koja naslijeduje TextBox kontrolu dostupnu u Formama.
    /// Promjene se rade u dva navrata. Prvo se klasa naslijedi, preimenuju joj se handleri te se navede da klasa naslijedi TextBox
    /// U konstuktoru se inicijaliziraju potrebne varijable te se navode handleri novih metoda koji će raditi specifičnosti nove kontrole.
    /// Treba velike pažnje kod prepisivanja promjenljivih iz kontrola (U CS nema makroa kao u VFP) što se sve ne prepisuje u novu klasu. Druge promjene neće biti potrebne dok se ne 
    /// počnu dodavati novi propertiji koji su nam hitniji od trenutka spremanja kontrole.
    /// Posebna pažnja se traži kod opoziva nekih fora koje izgledaju nelogične s prvog pogleda a nužne su kod CS. Automatsko traženje promjenljivih ne postoji te se potpuno sve mora navesti 
    /// uključujući deklaraciju klase i svih metoda. Ako se metoda ne koristi nevedi se new, kod promjene propertya nevedi se override. Ipsp.
    /// </summary>
    [ToolboxBitmap(typeof(Label)), Description("DateTime kontrola koja prikazuje datum sa satima i minutama")]
    public class DateTimeEdit : TextBox
    {
        /// <summary>
        /// Set by KeyPress and read by the following KeyUp, so the two handlers must keep running
        /// in that order.
        /// </summary>
        private bool validChar;
        private DateTime _value;
        /// <summary>
        /// Every position check in the key handlers assumes this layout, for example "05.03.2024
        /// 14:30".
        /// </summary>
        private string _format = "dd.MM.yyyy HH:mm";

        /// <summary>
        /// Keeps KeyUp from moving the caret until the first character has been typed in the
        /// control.
        /// </summary>
        private bool _isStart = true;

        /// <summary>Konstruktor klase DateTimeEdit</summary>
        public DateTimeEdit()
        {
            // Inicijalizacija TextBoxa.
            TextAlign = HorizontalAlignment.Center;
            // The default format needs only 16 characters; the extra three leave room for seconds.
            MaxLength = 19;
            // Navođenje handlera koji se odnose na unos. Prilikom koda potrebno je ovisno o 
            // potrebama onemogućiti handlere koje ne trebaju..
            this.Enter += new System.EventHandler(OnEnter);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.DateTimeEdit_KeyDown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.DateTimeEdit_KeyPress);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(OnKeyUp);
            this.Leave += new System.EventHandler(OnLeave);
        }
        public string Format
        {
            set { _format = value; }
            get { return _format; }
        }
        /// <summary>Property Value obogaćuje kontrolu za numerički property koji se vraća
        /// kao numerička vrijednost, nadvladava standardni text Property kao tip string </summary>
        [System.Reflection.Obfuscation(Feature = "renaming"),Category("Appearance"), DefaultValue("01.01.0001"), Description("Izražava datumsku vrijednost text propertya.")]
        public DateTime Value
        {
            set { _value = value;Text =_value.ToString(_format); }
            get { return _value; }
        }
        /// <summary>Pri dolasku u polje selektira se samo prvi char.</summary>
        private void OnEnter(object sender, System.EventArgs e)
        {
            // Selecting one character means the typed character overwrites it, keeping the fixed
            // layout length.
            SelectionStart = 0;
            SelectionLength = 1;
        }
        /// <summary>Priprema za pritisak tipki Lijevo ili desno.</summary>
        public void DateTimeEdit_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Only the moves made here are marked handled; other keys keep their default processing.
            e.Handled = e.KeyCode == Keys.Left || (e.KeyCode == Keys.Right && SelectionStart < 7);
            // Jumps from the date part straight to the hour at index 11.
            if (e.KeyCode == Keys.Right && SelectionStart < 7)  // skok za 1
                SelectionStart = 11;
            if (e.KeyCode == Keys.Left)
            {
                if (SelectionStart > 0) SelectionStart--;
                // Skips the separators at indices 2, 5, 10, 13 and 16 when moving left.
                if (SelectionStart == 2 || SelectionStart == 5 || SelectionStart == 10 || SelectionStart == 13 || SelectionStart == 16)
                    SelectionStart--;
            }
        }

        /// <summary>Kontrola upisnih znakova da li oni odgovaraju kodiranju.</summary>
        protected void DateTimeEdit_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // Only flips the flag; the character itself is still checked below.
            if (_isStart)
                _isStart = false;

            string mChar = e.KeyChar.ToString();
            // Positions not narrowed below accept any digit.
            string goodChar = "0123456789";
            // Testira koji se znak šalje za svaki znak jer se svaki znak ispituje.
            switch (SelectionStart)
            {
                case 0: goodChar = "0123"; break;
                case 3: goodChar = "01"; break;
                case 4:
                    // Index 3 is the first month digit; after a "1" the second month digit is
                    // narrowed to 10-12, after a "0" it keeps the any-digit default.
                    if (Text.Substring(3, 1) == "1")
                        goodChar = "012";
                    break;
                case 6: goodChar = "0123"; break;
                // Index 11 is the first hour digit and accepts any digit, so hours above 23 pass
                // here and fail only in the parse on Leave.
                case 11: goodChar = "0123456789"; break;
                case 12:
                    // Only a leading "2" in the hour narrows the second digit to 20-23 h; any
                    // other first digit keeps the any-digit default.
                    if (Text.Substring(11, 1) == "2")
                        goodChar = "0123";
                    break;
                case 14: goodChar = "012345"; break;
                case 17: goodChar = "012345"; break;
                case 1:; break;
                case 2:; break;
                case 5:; break;
                case 13:; break;
                case 15:; break;
                case 16:; break;
              
            }
            validChar = true;
            // The result only marks validChar; the character is not suppressed here and still
            // reaches the text.
            if (goodChar.IndexOf(mChar) == -1)
                validChar = false;
        }

        private void OnKeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        // Regulacija kursora i selekcije.
        {
            if (_isStart) return;
            // Keeps a single character selected so the next key overwrites it again.
            SelectionLength = 1;
            if (!validChar)
            {
                // On an invalid character the caret moves back so the same position is typed
                // again.
                if (SelectionStart > 0)
                    SelectionStart -= 1;
                return;
            }
            // After a valid digit the caret steps over the separator that follows it.
            if (SelectionStart == 2 || SelectionStart == 5 || SelectionStart == 10 || SelectionStart == 13 || SelectionStart == 16)
                SelectionStart += 1;
        }

        void OnLeave(object sender, System.EventArgs e)  // Zadnja provjera ispravnosti kod predavanja-izlaska.
        {
            try
            {
                // DateTime.Parse uses the current culture, so the displayed format must also be
                // readable in that culture.
                _value = DateTime.Parse(Text);
            }
            catch
            {
                // Text that cannot be parsed is replaced by the current time rather than kept.
                _value = DateTime.Now;
            }
            Text = _value.ToString(_format);
        }

      
    }
}
