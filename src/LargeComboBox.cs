using System;
using System.Windows.Forms;
using System.Data;
using System.Drawing;

namespace Altetro
{
    [ToolboxBitmap(typeof(ComboBox))]
    public class LargeComboBox : ComboBox
    {
        public LargeComboBox()
        {
            FormattingEnabled = true;
            DrawMode = DrawMode.OwnerDrawVariable;
            DrawItem += new System.Windows.Forms.DrawItemEventHandler(OnDrawItem);
            MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(OnMeasureItem);
        }

        private void OnMeasureItem(object sender, System.Windows.Forms.MeasureItemEventArgs e)
        {
            // Requires DataSource to be a DataView whose column 0 is the code and column 1 the
            // text.
            DataView Tbl = (DataView)((ComboBox)sender).DataSource;
            // Use the object's Text property.
            var mkod = Tbl[e.Index][0].ToString();
            var mstr = Tbl[e.Index][1].ToString();
            // Measure the string.
            SizeF size = e.Graphics.MeasureString(mstr, Font);
            // Set the item's height.
            int maxLine = mkod.Length * 7 + 14; //udaljenost šifre od imena
            int breakPoint = Width - maxLine - 25; //max širina znakova / 
            // For example, text 500 wide with a 200-pixel break point and 15-pixel lines gives
            // 2*15+16 = 46; integer division drops the partial last line.
            e.ItemHeight = ((int)(size.Width / breakPoint)) * (int)size.Height + 16;
        }

        private void OnDrawItem(object sender, DrawItemEventArgs e)
        {
            // Index -1 (no item, e.g. an empty list) has nothing to draw.
            if (e.Index < 0) return;
            DataView Tbl = (DataView)((ComboBox)sender).DataSource;
            // Get the item text.
            var mkod = Tbl[e.Index][0].ToString();
            var mstr = Tbl[e.Index][1].ToString();
            // Draw the background.
            e.DrawBackground();
            // Draw the text.
            int maxLine = mkod.Length * 7 + 14;
            // The code is drawn vertically centred; the text starts right after it and wraps
            // at the break point that OnMeasureItem measured, inside the item bounds.
            e.Graphics.DrawString(mkod, e.Font,
                Brushes.Black, new RectangleF(e.Bounds.X + 5, e.Bounds.Y+e.Bounds.Height/2-8, maxLine, e.Bounds.Height));
            e.Graphics.DrawString(mstr, e.Font,
                Brushes.Black, new RectangleF(e.Bounds.X + maxLine, e.Bounds.Y, e.Bounds.Width - maxLine - 25, e.Bounds.Height));
            // Draw the focus rectangle.
            e.DrawFocusRectangle();
        }
    }
}
