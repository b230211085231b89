/*
 * A MyButton captioned "Žurnal" that loads its own icon pair.
 */
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace Altetro
{
    public class SaveBtn : MyButton
    {
         public SaveBtn()
        {
            Text = "Žurnal";
            FillImageList("D");
        }
    }
}
