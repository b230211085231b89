/*
 * Checks that every named icon and bitmap loads from the library's resources and that the buttons
 * build and paint with their images. It also checks that a bitmap can be loaded at a requested
 * size and that Javi.Sell returns the answer given to its question box.
 */
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace Altetro.Tests
{
    public class IkoneTests : Pomoc
    {
        [Theory]
        [InlineData("El.ico"), InlineData("Els.ico"), InlineData("P.ico"), InlineData("Ps.ico"), InlineData("R.ico"), InlineData("Rs.ico")]
        [InlineData("D.ico"), InlineData("Ds.ico"), InlineData("find.ico"), InlineData("Printer"), InlineData("Printer1")]
        public void EveryIconLoads(string name)
        {
            Assert.NotNull(Udf.GetImageFromResx(name));
            Assert.NotNull(Udf.GetBitmapFromResx(name));
        }

        [Fact]
        public void ButtonsConstructWithTheirImages()
        {
            // Drawing each button into a bitmap makes it paint with its image, and the test passes
            // as long as nothing throws.
            foreach (MyButton b in new MyButton[] { new ExitBtn(), new SaveBtn(), new ProcesBtn(), new PrintBtn() })
                using (var bmp = new Bitmap(b.Width, b.Height))
                    b.DrawToBitmap(bmp, b.ClientRectangle);
            Assert.NotNull(new FindBtn().BackgroundImage);
        }

        [Fact]
        public void BitmapIsResizedWhenAsked()
        {
            Assert.Equal(new Size(32, 24), Udf.GetBitmapFromResx("Printer", 32, 24).Size);
        }

        [Fact]
        public void SellAnsweredNoReturnsNo()
        {
            // The answering timer has to start before Sell, because Sell blocks in its modal box
            // until the timer closes it with No.
            var answered = Answer(DialogResult.No);
            Assert.Equal(DialogResult.No, Javi.Sell("Da li je?"));
            Assert.Equal(1, answered());
        }
    }
}
