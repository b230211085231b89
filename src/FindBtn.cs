/*
 * A 31 by 28 Button whose background is an icon loaded from resources.
 */
using System.Windows.Forms;
using System.Drawing;

namespace Altetro
{
    public class FindBtn : Button
    {
        public FindBtn()
        {
            Size = new Size(31, 28);
            BackgroundImage = Udf.GetImageFromResx("find.ico");
        }
    }
}
