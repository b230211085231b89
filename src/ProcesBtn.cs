/*
 * A MyButton captioned "Procesiraj" that loads its own icon pair.
 */
using System.Windows.Forms;
using System.Drawing.Drawing2D;


namespace Altetro
{
    public class ProcesBtn : MyButton 
    {
        public ProcesBtn()
        {
           FillImageList("R");
            Text = "Procesiraj";
        }
    }
}
