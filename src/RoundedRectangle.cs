using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Altetro
{
    /// <summary>
    /// Abstract only so it cannot be instantiated; all members are static.
    /// </summary>
    public abstract class RoundedRectangle
    {
        [Flags]
        public enum RectangleCorners
        {
            None = 0,
            TopLeft = 1,
            TopRight = 2,
            BottomLeft = 4,
            BottomRight = 8,
            All = TopLeft | TopRight | BottomLeft | BottomRight
        }
       /// <summary>
       /// Core metoda za kreiranje path koja se dobija za definirane parametre zaokruzivanja ( x,y,width,height=dimenzija pravonaoaonika(rot), Radius= jačina, RectangleCorners= koji uglovi se rotaju,
       /// Ostale funkcije su (overload u nazivu metoda) nude različite načine za jednostavnije varijacije. 
       /// </summary>
       /// <param name="x"></param>
       /// <param name="y"></param>
       /// <param name="width"></param>
       /// <param name="height"></param>
       /// <param name="radius"></param>
       /// <param name="corners"></param>
       /// <returns></returns>
        public static GraphicsPath Create(int x, int y, int width, int height, int radius, RectangleCorners corners)
        {
            // assemble few values ahead for convenience.
            int xw = x + width;
            // Precomputed edges: xw and yh are the far edges, the r values are inset by the
            // radius, and the rd values are inset by the diameter for arc origins.
            int yh = y + height;
            int xwr = xw - radius;
            int yhr = yh - radius;
            int xr = x + radius;
            int yr = y + radius;
            // The arc bounding box is the diameter; for example, radius 5 gives a 10x10 box.
            int d = radius * 2;
            int xwrd = xw - d;
            int yhrd = yh - d;
            GraphicsPath gp = new GraphicsPath();
            // The path runs clockwise from the top-left; square corners are drawn as two lines
            // through the corner point so the segments stay continuous.
            gp.StartFigure();
            // Draw top-left corner if applicable.
            if ((corners & RectangleCorners.TopLeft) != 0)
                gp.AddArc(x, y, d, d, 180, 90);
            else
            {
                // If not, just describe a line.
                gp.AddLine(x, yr, x, y);
                gp.AddLine(x, y, xr, y);
            }
            // Line from here to top-right corner.
            gp.AddLine(xr, y, xwr, y);
            // Possibly top-right corner...
            if ((corners & RectangleCorners.TopRight) != 0)
                gp.AddArc(xwrd, y, d, d, 270, 90);
            else
            {
                // Some line segments if no curve.
                gp.AddLine(xwr, y, xw, y);
                gp.AddLine(xw, y, xw, yr);
            }
            // Line from here to bottom-right.
            gp.AddLine(xw, yr, xw, yhr);
            // Possibly bottom-right corner...
            if ((corners & RectangleCorners.BottomRight) != 0)
                gp.AddArc(xwrd, yhrd, d, d, 0, 90);
            else
            {
                // Some line segments if no bottom-right corner.
                gp.AddLine(xw, yhr, xw, yh);
                gp.AddLine(xw, yh, xwr, yh);
            }
            // Line from here to bottom-left.
            gp.AddLine(xwr, yh, xr, yh);
            // Possibly bottom-left corner...
            if ((corners & RectangleCorners.BottomLeft) != 0)
                gp.AddArc(x, yhrd, d, d, 90, 90);
            else
            {
                // Two more line segments if not.
                gp.AddLine(xr, yh, x, yh);
                gp.AddLine(x, yh, x, yhr);
            }
            // Final wraparound line.
            gp.AddLine(x, yhr, x, yr);
            // Closing the figure joins the last point back to the start at the top left.
            gp.CloseFigure();
            return gp;
        }
        public static GraphicsPath Create(Rectangle rect, int radius, RectangleCorners c)
        {
            return Create(rect.X, rect.Y, rect.Width, rect.Height, radius, c);
        }
        // Overloads with default argument for minor variations:
        public static GraphicsPath Create(int x, int y, int width, int height, int radius)
        {
            return Create(x, y, width, height, radius, RectangleCorners.All);
        }
        public static GraphicsPath Create(Rectangle rect, int radius)
        {
            return Create(rect.X, rect.Y, rect.Width, rect.Height, radius);
        }
        public static GraphicsPath Create(int x, int y, int width, int height)
        {
            // Without a radius, the default is 5 with all corners rounded.
            return Create(x, y, width, height, 5);
        }
        public static GraphicsPath Create(Rectangle rect)
        {
            return Create(rect.X, rect.Y, rect.Width, rect.Height);
        }
    }
}
