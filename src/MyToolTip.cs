using System.Windows.Forms;

namespace Altetro
{
    /// <summary>Opsti Tooltip koji se koristi na formama</summary>
    public class MyToolTip : ToolTip
    {
        public MyToolTip()
        {
            // Set up the delays for the ToolTip.
            UseAnimation = true;
            AutoPopDelay = 6000;
            // AutomaticDelay sets the other delays as well, so the explicit values after it
            // override those it derived.
            AutomaticDelay = 6000;
            InitialDelay = 10;
            ReshowDelay = 10;
            IsBalloon = true;
            this.OwnerDraw = false;
        }
        /// <summary>
        /// The base constructor adds the tooltip to the container, which disposes it with the form.
        /// </summary>
        public MyToolTip(System.ComponentModel.IContainer Cont) : base(Cont)
        {
            // Set up the delays for the ToolTip.
            UseAnimation = true;
            AutoPopDelay = 6000;
            AutomaticDelay = 6000;
            InitialDelay = 10;
            ReshowDelay = 10;
            IsBalloon = true;
            this.OwnerDraw = false;
        }
    }
}
