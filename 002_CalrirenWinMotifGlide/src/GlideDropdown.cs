/*
 * Draws a drop-down box for a design surface: a white field showing Text, a gradient button strip
 * 32 pixels wide on the right, and a two-pixel orange frame while focused. The mouse handlers let
 * the user drag the control around its parent or resize it from an 8-pixel band along the right
 * and bottom edges. Three flags set on button-down decide what each later move event does until
 * button-up clears them, and _sizeRef carries the previous pointer position from one event to the
 * next. Fonts come from GlideFont's shared cache, so controls at the same size hold the same Font
 * object.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;
using Calriren.Win.Motif;

namespace Calriren.Win.Motif.Glide
{
    public class GlideDropdown : UserControl, IEmbeddedControl
    {
        public GlideDropdown()
        {
            this.InitializeComponent();
            this.Width = 100;
            this.Height = 32;
            // Droid_12 and DroidSans(12) are set together so that GFont and Font start out
            // matching; the GFont setter keeps them matched afterwards.
            this._font = GlideFonts.Droid_12;
            this.Font = GlideFont.DroidSans(12);
            this._settings = new GlideDropdownSettings(this);
            this._foreColor = Color.Black;
        }

        #region Properties

        private ISettings _settings;

        public GlideFonts GFont
        {
            get { return this._font; }
            set
            {
                this._font = value;
                // The enum's numeric value is passed straight through as the point size.
                this.Font = GlideFont.DroidSans((int) value);
                this.Invalidate();
            }
        }

        public Color FontColor
        {
            get { return this._foreColor; }
            set
            {
                this._foreColor = value;
                this.Invalidate();
            }
        }

        public GlideDropdownOption[] Options
        {
            get { return this._opts; }
            set { this._opts = value; }
        }

        public ISettings Settings
        {
            get { return _settings; }
        }

        /// <summary>
        /// Text is kept in _text rather than in the base control, and every assignment repaints so
        /// that OnPaint picks up the new value.
        /// </summary>
        public override string Text
        {
            get { return this._text; }
            set
            {
                this._text = value;
                this.Invalidate();
            }
        }

        private GlideFonts _font;
        private Color _foreColor;
        private GlideDropdownOption[] _opts;
        private string _text;
        #endregion

        protected override void OnPaint(PaintEventArgs e)
        {
            // Font objects come from GlideFont's static cache, so every control using the same
            // size locks the same object while it paints.
            lock (this.Font)
            {
                var borderPen = new Pen(Color.FromArgb(153, 153, 153));
                // The gradient runs from top to bottom (90 degrees) over the rightmost 32 pixels,
                // inside the one-pixel border.
                var gradBrush = new LinearGradientBrush(new Rectangle(this.Width - 32, 1, 32, this.Height - 2), Color.White, Color.FromArgb(210, 210, 210), (float) 90);
                e.Graphics.DrawRectangle(borderPen, new Rectangle(0, 0, this.Width - 1, this.Height - 1));
                e.Graphics.FillRectangle(Brushes.White, new Rectangle(1, 1, this.Width - 2, this.Height - 2));
                e.Graphics.FillRectangle(gradBrush, new Rectangle(this.Width - 32, 1, 31, this.Height - 2));
                // The separator sits just left of the button strip: with Width 100 it is at x =
                // 67, and the strip starts at 68.
                e.Graphics.DrawLine(borderPen, this.Width - 33, 0, this.Width - 33, this.Height);
                borderPen.Dispose();
                gradBrush.Dispose();
                // The text band is one font-height tall, centred with integer division, and stops
                // 36 pixels short of the right edge so it stays clear of the button. With Height
                // 32 and a font height of 19, the band's top is 16 - 9 = 7.
                using (var brush = new SolidBrush(this._foreColor))
                    e.Graphics.DrawString(this._text, this.Font, brush, new Rectangle(2, this.Height / 2 - this.Font.Height / 2, this.Width - 36, this.Font.Height));
                // Two nested rectangles make a two-pixel frame; the GotFocus and LostFocus
                // handlers repaint so that it appears and disappears.
                if (this.Focused)
                {
                    e.Graphics.DrawRectangle(Pens.Orange, new Rectangle(0, 0, this.Width - 1, this.Height - 1));
                    e.Graphics.DrawRectangle(Pens.Orange, new Rectangle(1, 1, this.Width - 3, this.Height - 3));
                }
            }
        }

        #region Scaling & Moving

        private bool _sizeV, _sizeH, _move;
        private Point _sizeRef;

        /// <summary>
        /// While sizing, each event adds the pointer's travel since the previous event and then
        /// records the new point. For example, Width 100 with a last X of 95 and the pointer now at
        /// 99 gives Width 104 and a reference of 99.
        /// </summary>
        private void GlideDropdown_MouseMove(object sender, MouseEventArgs e)
        {
            if (this._sizeH || this._sizeV)
            {
                if (this._sizeH)
                {
                    this.Width += e.X - this._sizeRef.X;
                }
                if (this._sizeV)
                {
                    this.Height += e.Y - this._sizeRef.Y;
                }
                this.Invalidate();
            }
            else
            {
                // While moving, the control shifts under the pointer, so the pointer's
                // control-relative position returns to the grab point, and returning early keeps
                // _sizeRef fixed there. Grabbed at (10,10) and moved 5 right, the event reads
                // (15,10), Left grows by 5, and the next event is again measured from x = 10.
                if (this._move)
                {
                    this.Left += e.X - this._sizeRef.X;
                    this.Top += e.Y - this._sizeRef.Y;
                    return;
                }
                if (e.X >= this.Width - 8)
                {
                    if (e.Y >= this.Height - 8)
                    {
                        this.Cursor = Cursors.SizeNWSE;
                    }
                    else
                    {
                        this.Cursor = Cursors.SizeWE;
                    }
                }
                else if (e.Y >= this.Height - 8)
                {
                    this.Cursor = Cursors.SizeNS;
                }
                else
                {
                    this.Cursor = Cursors.Default;
                }
            }
            // This is also recorded while hovering, which MouseDown relies on because it never
            // sets _sizeRef itself.
            this._sizeRef = new Point(e.X, e.Y);
        }

        /// <summary>
        /// Chooses a drag mode from where the press lands. With Width 100 and Height 32, X &gt;= 92
        /// resizes the width, Y &gt;= 24 resizes the height, both together resize from the corner,
        /// and anywhere else starts a move.
        /// </summary>
        private void GlideDropdown_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.X >= this.Width - 8)
            {
                if (e.Y >= this.Height - 8)
                {
                    this._sizeH = true;
                    this._sizeV = true;
                    return;
                }
                this._sizeH = true;
                return;
            }
            if (e.Y >= this.Height - 8)
            {
                this._sizeV = true;
                return;
            }
            this._move = true;
            this.Cursor = Cursors.SizeAll;
        }

        /// <summary>
        /// Any button release ends whatever drag was in progress.
        /// </summary>
        private void GlideDropdown_MouseUp(object sender, MouseEventArgs e)
        {
            this._sizeH = false;
            this._sizeV = false;
            this._move = false;
            this.Cursor = Cursors.Default;
        }

        #endregion

        #region Designer Code

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // GlideDropdown
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Name = "GlideDropdown";
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.GlideDropdown_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.GlideDropdown_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.GlideDropdown_MouseUp);
            this.GotFocus += (object sender, EventArgs e) => { this.Invalidate(); };
            this.LostFocus += (object sender, EventArgs e) => { this.Invalidate(); };
            this.ResumeLayout(false);

        }
        #endregion

        #region IEmbeddedControl Members
        /// <summary>
        /// Returns Control.Name, which InitializeComponent sets to the class name.
        /// </summary>
        string IEmbeddedControl.Name
        {
            get { return this.Name; }
        }
        #endregion
    }
}
