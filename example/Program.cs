/*
 * Builds one dialog form that holds each Altetro control and button, fills them with sample items
 * and a small account table, and logs their state to the console. Main first sets the hr-HR
 * culture and moves the archive root. It then creates the controls, lays them out in a
 * FlowLayoutPanel and wires two Click handlers. The print handler reports whether Mod chooses
 * printing or preview. The process handler writes each edit's Text beside its parsed Value.
 * ShowDialog blocks until the form is closed.
 */
using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Altetro;

namespace Example
{
    /// <summary>
    /// Primjer pozivnog programa: jedna forma sa svim kontrolama biblioteke.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main()
        {
            // The tests run under hr-HR as well, so the edit controls here show the same comma
            // decimals and day-first texts the tests expect.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("hr-HR");
            // Moves the archive root from its relative default to a temp folder, so archive
            // folders are built there.
            User.Earhiva = Path.Combine(Path.GetTempPath(), "AltetroArhiva");

            var combo = new ComboFindItem();
            combo.Items.AddRange(new object[] { "(svi)", "Banana", "Jabuka", "Kruška", "Marelica" });
            var datum = new DateTimeEdit { Value = DateTime.Now };
            var iznos = new DecEdit();
            var cijeli = new IntEdit { AllowNegative = true };
            var broj = new NumEdit();
            var izvod = new BrojEdit();
            var tablica = new DataTable();
            tablica.Columns.Add("Sifra");
            tablica.Columns.Add("Naziv");
            tablica.Rows.Add("1", "Kupci u zemlji");
            tablica.Rows.Add("12", "Potraživanja od kupaca za isporučena dobra i usluge u zemlji");
            tablica.Rows.Add("120", "Kupci u inozemstvu, naplata u stranoj valuti po tečaju na dan plaćanja");
            // The view's rows become DataRowView items, which is why the process handler casts
            // SelectedItem and reads column 0 (Sifra) and column 1 (Naziv).
            var konto = new LargeComboBox { DataSource = tablica.DefaultView, DisplayMember = "Naziv" };
            new MyToolTip().SetToolTip(iznos, "Iznos s dvije decimale");
            var print = new PrintBtn();
            var proces = new ProcesBtn();

            var form = new Form { Text = "Altetro", Width = 560, Height = 240 };
            var panel = new FlowLayoutPanel { Dock = DockStyle.Fill };
            panel.Controls.AddRange(new Control[] { combo, datum, iznos, cijeli, broj, izvod, konto, new FindBtn(), print, new SaveBtn(), proces, new ExitBtn() });
            form.Controls.Add(panel);

            // A right click switches Mod between 0 and 1, so this shows which mode a left click
            // would run.
            print.Click += (s, e) => Console.WriteLine(print.Mod == 0 ? "Print" : "Preview");
            proces.Click += (s, e) =>
            {
                Console.WriteLine("ComboFindItem: " + combo.SelectedItem);
                Console.WriteLine("DateTimeEdit: " + datum.Text + " = " + datum.Value);
                Console.WriteLine("DecEdit: " + iznos.Text + " = " + iznos.Value);
                Console.WriteLine("IntEdit: " + cijeli.Text + " = " + cijeli.Value);
                Console.WriteLine("NumEdit: " + broj.Text + " = " + broj.Value);
                Console.WriteLine("BrojEdit: " + izvod.Text + " = " + izvod.Value);
                Console.WriteLine("LargeComboBox: " + ((DataRowView)konto.SelectedItem)[0] + " " + ((DataRowView)konto.SelectedItem)[1]);
                Console.WriteLine("PrintBtn: Mod " + print.Mod);
            };
            // Izlaz (DialogResult Cancel) zatvara formu prikazanu kao dijalog.
            form.ShowDialog();
        }
    }
}
