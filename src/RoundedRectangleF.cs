/*
 * Builds a closed GraphicsPath for a rectangle with four equal rounded corners, which MyButton
 * rebuilds on each paint to fill and outline itself.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Altetro 
{
    public class RoundedRectangleF
    {
        public GraphicsPath Path { get; private set; }

        private float X;
        private float Y;
        private float Width;
        private float Height;
        private float DoubleRadius;

        public RoundedRectangleF(float width, float height, float radius, float x = 0, float y = 0)
        {
            X = x;
            Y = y;
            Width = width;
            Height = height;
            DoubleRadius = 2 * radius;
            Path = new GraphicsPath();

            RectangleF cir1 = new RectangleF(x, y, DoubleRadius, DoubleRadius);
            // The right and bottom arc boxes end one unit inside width and height; for width 120
            // and radius 7, 120 - 14 - 1 = 105, so the box spans 105 to 119.
            RectangleF cir2 = new RectangleF(width - DoubleRadius - 1, y, DoubleRadius, DoubleRadius);
            RectangleF cir3 = new RectangleF(x, height - DoubleRadius - 1, DoubleRadius, DoubleRadius);
            RectangleF cir4 = new RectangleF(width - DoubleRadius - 1, height - DoubleRadius - 1, DoubleRadius, DoubleRadius);

            // Arcs are added clockwise from the top left; the path joins each arc to the next with
            // a straight edge, and CloseAllFigures adds the left edge.
            Path.AddArc(cir1, 180, 90);
            Path.AddArc(cir2, 270, 90);
            Path.AddArc(cir4, 0, 90);
            Path.AddArc(cir3, 90, 90);
            Path.CloseAllFigures();
        }
    }
}
