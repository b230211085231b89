/*
 * Extends MyButton into a button that a right click switches between a print mode and a preview
 * mode, changing caption, icon list and background. Each mode has its own two-image list: print
 * uses the one FillImageList filled, preview one loaded here, and Mod swaps ButtonImg between
 * them. Simplex locks the button in print mode and clears the hint tooltip.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Printing;

namespace Altetro
{
    public class PrintBtn : MyButton
    {
        /// <summary>
        /// Mode value: 0 means print, and any other value selects preview.
        /// </summary>
        private int _mod;
        private ImageList ImgLPrint;
        private ImageList ImgLPrintPreview;
        public MyToolTip toolTip1;
        private bool _simplex;
        private string _printText ="Print";
        private string _previewText ="Preview";

        public PrintBtn()
        {
            Text = "Print";
            FillImageList("P");
            // Keeps a reference to the print icons so Mod 0 can put them back after preview has
            // replaced ButtonImg.
            ImgLPrint = ButtonImg;
            ImgLPrintPreview = new System.Windows.Forms.ImageList() {  ImageSize = new System.Drawing.Size(18, 18) };
            Load_ImgLPrintPreview();
            toolTip1 = new MyToolTip();
            toolTip1.SetToolTip(this, "Desni klik mijenja na print ili preview");
            MouseUp += OnMouseUp;
        }
        void OnMouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right && !_simplex)
            {
                // Toggles through the getter, so any stored non-zero value goes back to 0; e.g.
                // after Mod = 2, a right click gives 0.
                Mod = (Mod > 0) ? 0 : 1;
            }
            else ImageIndex = 0;
        }
        [Description("Postavljanje tastera na default 0 = Print ili 1 = Prew."),Category("Configurations")]
        public int Mod
        {
            set
            {
                // Returns before storing anything, so Simplex must switch to print mode before it
                // sets its own flag.
                if (_simplex)    return;
                _mod = value;
                if (_mod == 0)
                {
                    // Caption and icons change only here, so a new PrintText or PreviewText shows
                    // on the next Mod set.
                    Text = _printText;
                    ButtonImg = ImgLPrint;
                    ImageIndex = 0;
                    BackColor = SystemColors.Control;
                }
                else
                {
                    Text = _previewText;
                    ImageIndex = 0;
                    ButtonImg = ImgLPrintPreview;
                    BackColor =Color.WhiteSmoke;
                }
            }
            get { return _mod; }
        }
        /// <summary>
        /// Ukoliko je Simplex= true, taster se koristi samo za print, nemoguće je promjeniti u preview ciklus.
        /// </summary>
        [Category("Configurations"), Description("Definira dali je taster samo Print (true) ili ima i Preview.")]
        public bool Simplex
        {
            set
            {
                // A Simplex button goes back to print mode before it stops taking mode changes.
                if (value && _mod > 0) Mod = 0;
                _simplex = value;
                if (_simplex)
                    toolTip1.SetToolTip(this,  "");
                else
                    toolTip1.SetToolTip(this,  "Desni klik mijenja na print ili preview");
            }
            get { return _simplex; }
        }
        /// <summary>
        /// Fills the image list for the preview mode.
        /// </summary>
        private void Load_ImgLPrintPreview()
        {
            ImgLPrintPreview.Images.Add(Udf.GetBitmapFromResx("Printer"));
            ImgLPrintPreview.Images.Add(Udf.GetBitmapFromResx("Printer1"));
        }
        /// <summary>
        /// Natpis na tasteru kada je u Print modu.
        /// </summary>
        [Description("Natpis na tasteru kada je u Print modu."), Category("Configurations")]
        public string PrintText
        {
            set { _printText = value; }
            get { return _printText; }
        }
        /// <summary>
        /// Natpis na tasteru kada je u Prview modu.
        /// </summary>
        [Description("Natpis na tasteru kada je u Prview modu."), Category("Configurations")]
        public string PreviewText
        {
            set { _previewText = value; }
            get { return _previewText; }
        }
    }
}
