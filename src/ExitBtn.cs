/*
 * A MyButton captioned "Izlaz" whose click sets the owning form's DialogResult to Cancel.
 */
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace Altetro
{
    public class ExitBtn : MyButton 
    {
        public ExitBtn()
        {
            Text = "Izlaz";
            FillImageList("El");
            DialogResult = DialogResult.Cancel;
        }
    }
}
