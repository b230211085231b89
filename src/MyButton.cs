/*
 * Draws a rounded, gradient-filled button with an icon and a centred caption, and implements
 * IButtonControl so a form can use it as an accept or cancel button. Mouse and focus handlers move
 * a shared state between Leave, Enter and Down and invalidate. OnPaint then picks the gradient
 * colour from that state, or grey when disabled. The icon comes from ButtonImg at ImageIndex,
 * which mouse down sets to 1 and mouse up back to 0, so the list must hold two images before the
 * first paint. Left clicks, the space key and PerformClick all end in OnClick, which copies
 * DialogResult to the owning form.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace Altetro
{
    /// <summary>
    /// Derives from Control rather than Button, so drawing, click routing and the dialog result are
    /// all handled in this class.
    /// </summary>
    [Description("Text")]
    public class MyButton : Control, IButtonControl
    {
        /// <summary>
        /// Current visual state; the mouse and focus handlers set it and OnPaint reads it to choose
        /// the gradient start colour.
        /// </summary>
        private MouseState state;
        private RoundedRectangleF rrf;
        /// <summary>
        /// COb, CLe and CDo are the gradient start colours for the Enter, Leave and Down states,
        /// and CBo is the border colour; ButtonColor can replace all four.
        /// </summary>
        private Color COb;
        private Color CLe;
        private Color CDo;
        private Color CBo;
        private int _color;
        private int _size;
        private DialogResult _dialogResult;

        /// <summary>
        /// Its 18 by 18 image size matches the 18 by 18 iconRect, so icons are drawn at their
        /// stored size.
        /// </summary>
        protected ImageList ButtonImg = new ImageList() {  ImageSize = new Size(18, 18) };
            /// <summary>
            /// Index into ButtonImg that OnPaint draws: 0 normally, 1 while the mouse is held down.
            /// </summary>
            protected int ImageIndex; // settuje aktivnu sliku iz liste.
        /// <summary>
        /// Corner radius passed to RoundedRectangleF; ButtonSize 1 lowers it to 6.
        /// </summary>
        private int rad = 7;
        private bool withBorder = true;
        private int _borderSize = 2;
        private bool _isDefault = true;
        private Rectangle iconRect;
   
        public MyButton()
        {
            Size = new Size(120, 30);
            // An 18 px icon with a 6 px inset sits vertically centred in the 30 px height: (30 -
            // 18) / 2 = 6.
            iconRect = new Rectangle(6, 6, 18, 18);
            Font = new Font("Calibri", 12, FontStyle.Regular, GraphicsUnit.Point, 238);
            CBo = Color.FromArgb(107, 189, 189);
            COb = Color.FromArgb(100, 200, 255);
            CLe = Color.FromArgb(220, 250, 255);
            CDo = Color.FromArgb(160, 225, 255);
            rrf = new RoundedRectangleF(Width, Height, rad);
            // User painting with double buffering draws everything in OnPaint without flicker;
            // SupportsTransparentBackColor must be on before BackColor is set to Transparent,
            // which would otherwise throw.
            SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw |
                     ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint |
                     ControlStyles.OptimizedDoubleBuffer, true);
            BackColor = Color.Transparent;
            ForeColor = Color.Black;
            state = MouseState.Leave;
        }
        /// <summary>
        /// Postavljanje vrste boje "buttona" 0 = plava, 1 = žuta
        /// </summary>
        public int ButtonColor
        {
            set 
            { _color = value;
                // Only 1 replaces the four colours; any other value is stored but the colours
                // already in use stay.
                if (_color == 1)
                {
                    CBo = Color.FromArgb(255, 200, 100);
                    COb = Color.FromArgb(255, 235, 0);
                    CLe = Color.FromArgb(255, 250, 205);
                    CDo = Color.FromArgb(255, 232, 102);
                }
                Invalidate();
            }
            get { return _color; }
        }
        /// <summary>
        /// Možete postaviti veličinu butona/taster 0 = normalna, 1 = smanjena
        /// </summary>
        public int ButtonSize
        {
            set
            { _size = value;
                // Only 1 switches to the smaller layout: 100 by 25, radius 6, and a 4 px icon
                // inset that keeps the 18 px icon about centred in 25 px. Other values change only
                // the stored number.
                if (_size == 1)
                {
                    rad = 6;
                    Size = new Size(100, 25);
                    iconRect = new Rectangle(4, 4, 18, 18);
                }
                Invalidate();
            }
            get { return _size; }
        }
        /// <summary>
        /// Unificira obradu slika kod tastera da svi imaju isti naziv slike
        /// </summary>
        /// <param name="Name"></param>
        protected void FillImageList(string Name)
        {
            // Adds the named icon at index 0 and the one with an added "s" at index 1, the pair
            // that ImageIndex switches between; subclasses call this from their constructors.
            ButtonImg.Images.Add(Udf.GetImageFromResx(Name + ".ico"));
            ButtonImg.Images.Add(Udf.GetImageFromResx(Name + "s.ico"));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.SmoothingMode = SmoothingMode.HighQuality;
            // Rebuilt from the current Width and Height on each paint, so after a resize (which
            // invalidates) the outline fits the new size.
            rrf = new RoundedRectangleF(Width, Height, rad);
            e.Graphics.FillRectangle(Brushes.Transparent, ClientRectangle);
            Rectangle rect = new Rectangle(0, 0, Width, Height);
            if (Enabled)
            {
                // Each state starts a top-to-bottom gradient with its own colour and fades to
                // white at the bottom.
                if (state == MouseState.Leave)
                {
                    using (LinearGradientBrush gb = new LinearGradientBrush(rect, CLe, Color.White, 90f))
                    {
                        e.Graphics.FillPath(gb, rrf.Path);
                    }
                }
                else if (state == MouseState.Enter)
                {
                    using (LinearGradientBrush gb = new LinearGradientBrush(rect, COb, Color.White, 90f))
                    {
                        e.Graphics.FillPath(gb, rrf.Path);
                    }
                }
                else if (state == MouseState.Down)
                {
                    using (LinearGradientBrush gb = new LinearGradientBrush(rect, CDo, Color.White, 90f))
                    {
                        e.Graphics.FillPath(gb, rrf.Path);
                    }
                }
                if (withBorder)
                {
                    using (Pen p = new Pen(CBo, _borderSize))
                    {
                        // A separate path for the outline, disposed right after it is drawn.
                        using (GraphicsPath gp = new RoundedRectangleF(Width, Height, rad).Path)
                        {
                            e.Graphics.DrawPath(p, gp);
                        }
                    }
                }
            }
            else
            {
                // A disabled button uses a fixed light grey gradient and always draws the border,
                // whatever the mouse state.
                Color inActive = Color.FromArgb(210, 210, 210);
                using (LinearGradientBrush gb = new LinearGradientBrush(rect, inActive, Color.White, 90f))
                {
                    e.Graphics.FillPath(gb, rrf.Path);
                    using (Pen p = new Pen(CBo, _borderSize))
                        e.Graphics.DrawPath(p, rrf.Path);
                }
            }
            // Throws when ButtonImg holds fewer than ImageIndex + 1 images, so the list must be
            // filled before the first paint.
            e.Graphics.DrawImage(ButtonImg.Images[ImageIndex], iconRect);
            using (StringFormat sf = new StringFormat())
            {
                sf.LineAlignment = StringAlignment.Center;
                sf.Alignment = StringAlignment.Center;
                using (Brush b = new SolidBrush(ForeColor))
                {
                    // The caption box is moved 10 px right but keeps the full width, so centred
                    // text shifts right, away from the icon; on a 120 px button its centre is 70
                    // instead of 60.
                    Rectangle rct =
                        new Rectangle(ClientRectangle.X+10, ClientRectangle.Y, ClientRectangle.Width, ClientRectangle.Height);
                    
                    e.Graphics.DrawString(Text, Font, b, rct, sf);
                }
            }
            base.OnPaint(e);
        }

        /// <summary>
        /// A right click stops here and raises no MouseClick; other buttons go on to the base
        /// handler.
        /// </summary>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            //Only if the left button was clicked.
            if (e.Button == MouseButtons.Right)
                return;
                //Call the Click event.
                base.OnMouseClick(e);
           
        }

        protected override void OnClick(EventArgs e)
        {
            // Object.ToString gives the runtime type name, so this branch runs only for clicks
            // raised with a MouseEventArgs. Space key and PerformClick clicks skip the
            // right-button check and the focus step.
            if (e.ToString()=="System.Windows.Forms.MouseEventArgs")
            {
                    if (((MouseEventArgs)e).Button == MouseButtons.Right)
                    return;
                Focus(); // ako je OnClick došao od muse, setam focus
            }
            // Copies DialogResult to the form holding the button; on a modal form any value but
            // None closes it, as ExitBtn's Cancel does.
            var form = FindForm();
            if (form != null)
            {
                form.DialogResult = _dialogResult;
            }
            // Click handlers run after the form's DialogResult has already been set.
            base.OnClick(e); // prosljeđuje event klasi Button
        }

        /// <summary>
        /// Repaints so OnPaint switches between the state gradient and the grey disabled look.
        /// </summary>
        protected override void OnEnabledChanged(EventArgs e)
        {
            Invalidate();
            base.OnEnabledChanged(e);
        }

        protected override void OnResize(EventArgs e)
        {
            Invalidate();
            base.OnResize(e);
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            state = MouseState.Enter;
            base.OnMouseEnter(e);
            Invalidate();
        }
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // Space calls OnClick with the KeyPressEventArgs, which do not enter the mouse branch,
            // and the key still goes on to KeyPress.
            if (e.KeyChar ==' ')  //Space iniciracija clica
            {
                OnClick(e);
            }
            base.OnKeyPress(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            // A focused button keeps its highlight after the pointer leaves; losing focus in
            // OnLeave resets it.
            if (!Focused) state = MouseState.Leave;
            base.OnMouseLeave(e);
            Invalidate();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            Capture = false;
            state = MouseState.Down;
            base.OnMouseDown(e);
            // The pressed look is state Down plus the second icon; OnMouseUp undoes both.
            ImageIndex = 1;
            Invalidate();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            // A press ends in the hover look (Enter) unless the state has already gone back to
            // Leave.
            if (state != MouseState.Leave)
                state = MouseState.Enter;
            base.OnMouseUp(e);
            ImageIndex = 0;
            Invalidate();
        }

        protected override void OnEnter(EventArgs e)
        {
            // Gaining focus shows the hover look even with no pointer over the button.
            if (state != MouseState.Enter)
                state = MouseState.Enter;
            base.OnEnter(e);
            Invalidate();
        }

        protected override void OnLeave(EventArgs e)
        {
            if (state != MouseState.Leave)
                state = MouseState.Leave;
            base.OnLeave(e);
            Invalidate();
        }
        /// <summary>
        /// Invalidates because OnPaint builds the caption brush from ForeColor.
        /// </summary>
        public override Color ForeColor
        {
            get { return base.ForeColor; }
            set
            {
                base.ForeColor = value;
                Invalidate();
            }
        }
        #region IButtonControl Members

        public DialogResult DialogResult
        {
            get { return _dialogResult; }
            set
            {
                // Values outside the enum, such as (DialogResult)99, are ignored and the old value
                // stays.
                if (Enum.IsDefined(typeof(DialogResult), value))
                {
                    _dialogResult = value;
                }
            }
        }

        public void NotifyDefault(bool value)
        {
            // The form calls this as it makes the button its default or not; the flag is only
            // stored here.
            if (_isDefault != value)
            {
                _isDefault = value;
            }
        }

        public void PerformClick()
        {
            // Runs only while CanSelect holds (visible, enabled, selectable). The click goes
            // through OnClick with EventArgs.Empty, so focus does not move.
            if (CanSelect)
            {
                OnClick(EventArgs.Empty);
            }
        }

        #endregion
    }
}
