/*
 * Drives each Altetro edit control and button through simulated keystrokes, focus changes and
 * mouse messages on a real form, then checks the resulting Text, Value, caret and events. Each
 * test hosts its controls on the form, which is shown before focusing. Moving focus to the extra
 * button triggers the control's leave handling, where the typed text is parsed into Value. Where
 * leaving raises a message box, an Answer timer is started first, because the box blocks the test
 * until it is closed.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Xunit;

namespace Altetro.Tests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so every test gets its own form, and Dispose
    /// disposes it together with the controls added to it.
    /// </summary>
    public class KontroleTests : Pomoc, IDisposable
    {
        readonly Form form = new Form();
        /// <summary>
        /// Serves only as a focus target: focusing it makes the tested control lose focus and run
        /// its leave handling.
        /// </summary>
        readonly Button other = new Button();

        public KontroleTests()
        {
            form.Controls.Add(other);
        }

        public void Dispose()
        {
            form.Dispose();
        }

        /// <summary>Puts the control on the shown form and gives it the focus.</summary>
        T Host<T>(T c) where T : Control
        {
            form.Controls.Add(c);
            // The form is shown first because a control on a hidden form cannot take focus.
            form.Show();
            c.Focus();
            return c;
        }

        void LeaveBox()
        {
            other.Focus();
        }

        [Fact]
        public void ComboFindItemCompletesToTheLastItemAndBackspaceKeepsTyped()
        {
            var combo = Host(new ComboFindItem());
            combo.Items.AddRange(new object[] { "(svi)", "Banana", "Jabuka", "Kruška", "Marelica" });
            // M matches only Marelica, so typing it completes to that item and selects it at index
            // 4.
            Type(combo, "m");
            Assert.Equal("Marelica", combo.Text);
            Assert.Equal(4, combo.SelectedIndex);
            combo.Text = "";
            Type(combo, "k");
            Assert.Equal("Kruška", combo.Text);
            // The caret stays after the typed K, and Backspace then removes the completed tail and
            // keeps only the K.
            Assert.Equal(1, combo.SelectionStart);
            Type(combo, "\b");
            Assert.Equal("K", combo.Text);
            var one = Host(new ComboFindItem());
            one.Items.Add("(svi)");
            Type(one, "x");
            Assert.Equal(-1, one.SelectedIndex);
        }

        [Fact]
        public void DateTimeEditTypedDigitsGiveTheValueOnLeave()
        {
            var box = new DateTimeEdit { Value = new DateTime(2026, 12, 14, 10, 0, 0) };
            Assert.Equal("14.12.2026 10:00", box.Text);
            Host(box);
            // Twelve digits fill day, month, year, hour and minute in order, and the caret skips
            // the dots, the space and the colon.
            Type(box, "050320241430");
            Assert.Equal("05.03.2024 14:30", box.Text);
            // Navigation keys are sent as key down and key up only, with no character message
            // between them.
            Action<Keys> press = k => { Send(box, 0x100, (int)k); Send(box, 0x101, (int)k); };
            press(Keys.Home);
            Assert.Equal(0, box.SelectionStart);
            press(Keys.Right);
            press(Keys.Right);
            Assert.Equal(12, box.SelectionStart);
            LeaveBox();
            Assert.Equal(new DateTime(2024, 3, 5, 14, 30, 0), box.Value);
        }

        [Fact]
        public void DateTimeEditRetypesAWrongDigitAndUnparsableTextBecomesNow()
        {
            var box = Host(new DateTimeEdit { Value = new DateTime(2026, 12, 14, 10, 0, 0) });
            // A 7 cannot start a day, so it is refused and the caret stays at 0, leaving the
            // position to be retyped.
            Type(box, "7");
            Assert.Equal(0, box.SelectionStart);
            Type(box, "3");
            Type(box, "2");
            // Each digit is checked only against its position, so a day of 32 passes while typing.
            Assert.Equal("32.12.2026 10:00", box.Text);
            Type(box, "19");
            // The 1 fits the month's first digit and moves the caret to 4, but the 9 is refused
            // there. The next 2 only rewrites the 2 already in place, so the text stays the same.
            Assert.Equal(4, box.SelectionStart);
            Type(box, "2");
            Assert.Equal("32.12.2026 10:00", box.Text);
            LeaveBox();
            // On leave the impossible day makes the text unparsable, so Value becomes the current
            // time and Text is rewritten from it.
            Assert.True((DateTime.Now - box.Value).TotalMinutes < 1);
            Assert.Equal(box.Value.ToString("dd.MM.yyyy HH:mm"), box.Text);
        }

        [Fact]
        public void DecEditValueRoundTripsWithPrecisionDecimals()
        {
            var box = new DecEdit { Value = 12.5m };
            // Shown with two decimals and the hr-HR comma; a whole 7 likewise becomes 7,00.
            Assert.Equal("12,50", box.Text);
            Assert.Equal(12.5m, box.Value);
            box.Value = 7;
            Assert.Equal("7,00", box.Text);
        }

        [Fact]
        public void DecEditRefusesALetterAndCompletesALoneComma()
        {
            var box = Host(new DecEdit());
            box.Text = "";
            Type(box, "-");
            Assert.Equal(0m, box.Value);
            box.Text = "";
            // The letter is refused, and a comma typed first becomes 0, so the text stays a
            // number.
            Type(box, "a,");
            Assert.Equal("0,", box.Text);
            Type(box, "5");
            // Leaving with 0,5 raises one message box, so the timer is started before focus moves;
            // the text is then padded to two decimals.
            var answered = Answer(DialogResult.OK);
            LeaveBox();
            Assert.Equal(1, answered());
            Assert.Equal("0,50", box.Text);
            Assert.Equal(0.5m, box.Value);
        }

        [Fact]
        public void IntEditLeavesZeroAsZeroAndKeepsTypedNumber()
        {
            var box = Host(new IntEdit());
            LeaveBox();
            Assert.Equal("0", box.Text);
            Assert.Equal(0, box.Value);
            box.Focus();
            box.Text = "";
            // Without AllowNegative the minus is refused just like the letter, which leaves 42.
            Type(box, "-x42");
            LeaveBox();
            Assert.Equal("42", box.Text);
            Assert.Equal(42, box.Value);
        }

        [Fact]
        public void IntEditTakesMinusOnlyWithAllowNegative()
        {
            var box = Host(new IntEdit { AllowNegative = true });
            box.Text = "";
            Type(box, "-7");
            LeaveBox();
            Assert.Equal(-7, box.Value);
        }

        [Fact]
        public void NumEditFormatsWithN2OnLeave()
        {
            var box = Host(new NumEdit());
            box.Text = "";
            // The q is refused. On leave, 1234,5 is rewritten in N2 with the hr-HR dot as group
            // separator and two decimals.
            Type(box, "1234q,5");
            LeaveBox();
            Assert.Equal("1.234,50", box.Text);
            Assert.Equal(1234.5, box.Value);
            box.Focus();
            box.Text = "";
            Type(box, ",5");
            LeaveBox();
            Assert.Equal(0.5, box.Value);
        }

        [Fact]
        public void BrojEditRightAlignsAndWarnsOnABadNumber()
        {
            var box = Host(new BrojEdit());
            box.Text = "";
            Type(box, "42");
            LeaveBox();
            // The number is right-aligned with leading spaces to five characters, so 42 gets
            // three.
            Assert.Equal("   42", box.Text);
            Assert.Equal(42, box.Value);
            // Setting Text directly bypasses the key filter, so the letters reach the leave check,
            // which warns once and sets Value to 0.
            box.Text = "abc";
            var answered = Answer(DialogResult.OK);
            box.Focus();
            LeaveBox();
            Assert.Equal(1, answered());
            Assert.Equal(0, box.Value);
        }

        [Fact]
        public void LargeComboBoxMeasuresLongRowsTallerAndDrawsThem()
        {
            var table = new DataTable();
            table.Columns.Add("Sifra");
            table.Columns.Add("Naziv");
            table.Rows.Add("01", "Kratko");
            // Joining 12 empty strings gives 11 spaces, and each is replaced by the 31-character
            // phrase, so the name is 341 characters long and has to wrap at width 200.
            table.Rows.Add("02", string.Join(" ", new string[12]).Replace(" ", "dugi naziv stavke koji se lomi "));
            var combo = new LargeComboBox { Width = 200 };
            var heights = new int[2];
            // The handlers are attached before binding and dropping down, so the measuring and
            // drawing of both rows are seen; indexes 0 and 1 are the two rows.
            combo.MeasureItem += (s, e) => heights[e.Index] = e.ItemHeight;
            int drawn = 0;
            combo.DrawItem += (s, e) => drawn++;
            Host(combo).DataSource = table.DefaultView;
            combo.DroppedDown = true;
            Application.DoEvents();
            Assert.True(heights[1] > heights[0], heights[0] + " " + heights[1]);
            Assert.True(drawn > 0);
            // An empty list in DropDownList style is painted once, to check that drawing with no
            // rows does not throw.
            var empty = Host(new LargeComboBox { DropDownStyle = ComboBoxStyle.DropDownList });
            empty.DataSource = new DataTable().DefaultView;
            using (var bmp = new System.Drawing.Bitmap(empty.Width, empty.Height))
                empty.DrawToBitmap(bmp, empty.ClientRectangle);
        }

        [Fact]
        public void ExitBtnClosesADialogWithCancel()
        {
            var dialog = new Form();
            var exit = new ExitBtn();
            dialog.Controls.Add(exit);
            // The click runs from Shown, inside ShowDialog, so ShowDialog returns the result the
            // button set.
            dialog.Shown += (s, e) => exit.PerformClick();
            Assert.Equal(DialogResult.Cancel, dialog.ShowDialog());
        }

        [Fact]
        public void SpaceAndPerformClickRaiseClick()
        {
            var button = Host(new ProcesBtn());
            int clicks = 0;
            button.Click += (s, e) => clicks++;
            // A Space typed on the focused button and PerformClick each raise Click once.
            Type(button, " ");
            button.PerformClick();
            Assert.Equal(2, clicks);
        }

        [Fact]
        public void PrintBtnRightClickSwitchesModeUnlessSimplex()
        {
            var button = Host(new PrintBtn { PreviewText = "Pregled" });
            // Sends right button down, then up, as raw messages.
            Action rightClick = () => { Send(button, 0x204, 2); Send(button, 0x205, 0); };
            rightClick();
            Assert.Equal("Pregled", button.Text);
            Assert.Equal(1, button.Mod);
            rightClick();
            Assert.Equal("Print", button.Text);
            Assert.Equal(0, button.Mod);
            // With Simplex set, a right click changes neither Text nor Mod.
            button.Simplex = true;
            rightClick();
            Assert.Equal("Print", button.Text);
            Assert.Equal(0, button.Mod);
        }

        [Fact]
        public void RoundedRectangleRoundsOnlyTheCornersAsked()
        {
            using (var path = RoundedRectangle.Create(0, 0, 100, 50, 20, RoundedRectangle.RectangleCorners.TopLeft))
            {
                // Only the top-left corner is rounded, with radius 20. A point 2 px in from that
                // corner falls outside the curve, while the same spot near the square top-right
                // corner stays inside.
                Assert.False(path.IsVisible(2, 2));
                Assert.True(path.IsVisible(97, 2));
            }
        }
    }
}
