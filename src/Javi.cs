using System.Windows.Forms;

namespace Altetro
{
    /// <summary>
    /// Poruke i pitanja koje kontrole i Udf funkcije javljaju korisniku.
    /// </summary>
    public static class Javi
    {
        public static void Poruka(string Tekst)
        {
            Poruka(0, Tekst);
        }

        /// <summary>
        /// Vrsta 2 je greška i javlja se s ikonom upozorenja, ostale su obavijest.
        /// </summary>
        public static void Poruka(int Vrsta, string Tekst)
        {
            MessageBox.Show(Tekst, "Poruka", MessageBoxButtons.OK, Vrsta == 2 ? MessageBoxIcon.Warning : MessageBoxIcon.Information);
        }

        /// <summary>
        /// Pita Da/Ne i vraća odgovor korisnika.
        /// </summary>
        public static DialogResult Sell(string Tekst)
        {
            return MessageBox.Show(Tekst, "Pitanje", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }
    }
}
