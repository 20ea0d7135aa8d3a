/*
 * Paints a single-line text field for a design surface: a white fill, a grey border, the Text in
 * the current Glide font, and a two-pixel orange frame while focused. Setters for text, alignment,
 * font and colour store to private fields and repaint. The mouse handlers drag the field around or
 * resize it from its right and bottom edges. They coordinate through three flags set on
 * button-down and a reference point updated on each move.
 */
using System;
using System.Drawing;
using System.Drawing.Text;
using Calriren.Win.Motif;
using System.Windows.Forms;

namespace Calriren.Win.Motif.Glide
{
    public class GlideTextBox : UserControl, IEmbeddedControl
    {
        public GlideTextBox()
        {
            // This call is required by the designer.
            InitializeComponent();

            // Add any initialization after the InitializeComponent() call.
            this._font = GlideFonts.Droid_12;
            // Paired with _font = Droid_12 so the cached 12-point font matches what GFont reports.
            this.Font = GlideFont.DroidSans(12);
            this._ha = StringAlignment.Near;
            this._foreColor = Color.Black;

            this._settings = new GlideTextBoxSettings(this);

            this.Width = 80;
            this.Height = 32;
        }

        #region Properties
        private ISettings _settings;

        /// <summary>
        /// Held in _text rather than in the base control, and null until first assigned.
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

        public StringAlignment TextAlign
        {
            get { return this._ha; }
            set
            {
                this._ha = value;
                this.Invalidate();
            }
        }
        
        public GlideFonts GFont
        {
            get { return this._font; }
            set 
            { 
                this._font = value;
                // The enum value, cast to int, is the point size passed to GlideFont's cache.
                this.Font = GlideFont.DroidSans((int)value);
                this.Invalidate();
            }
        }

        public Color FontColor
        {
            get { return this._foreColor; }
            set { this._foreColor = value; this.Invalidate(); }
        }

        public ISettings Settings
        {
            get { return _settings; }
        }

        private string _text;
        private GlideFonts _font;
        private StringAlignment _ha;
        private Color _foreColor;
        #endregion

        protected override void OnPaint(PaintEventArgs e)
        {
            lock (this)
            {
                e.Graphics.FillRectangle(Brushes.White, new Rectangle(0, 0, this.Width, this.Height));
                // The border rectangle is one pixel short of Width and Height so its right and
                // bottom lines stay inside the client area.
                e.Graphics.DrawRectangle(Pens.Gray, new Rectangle(0, 0, this.Width - 1, this.Height - 1));
                var format = new StringFormat();
                format.Alignment = this._ha;
                // Text sits in a band one font-height tall, centred with integer division; for
                // example, Height 32 and a font height of 19 give a top of 7. The band spans the
                // full width, so TextAlign places the text left, centre or right.
                using (var brush = new SolidBrush(this._foreColor))
                    e.Graphics.DrawString(this._text, this.Font, brush, new Rectangle(0, this.Height / 2 - this.Font.Height / 2, this.Width, this.Font.Height), format);
                format.Dispose();
                // GotFocus and LostFocus trigger a repaint, so this frame follows the focus.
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

        private void GlideTextBox_MouseMove(object sender, MouseEventArgs e)
        {
            // Resizing adds the change since the last event. For example, Width 80 with a last X
            // of 75 and the pointer now at 70 gives Width 75.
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
                // Moving keeps _sizeRef at the grab point by returning early, because after Left
                // and Top shift, the pointer's control-relative position returns towards that
                // point.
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
                else { 
                    this.Cursor = Cursors.Default;
                }
            }
            // Updated while hovering too, so a press starts from the last hovered position.
            this._sizeRef = new Point(e.X, e.Y);
        }

        /// <summary>
        /// The default 80-by-32 field has its resize bands at X &gt;= 72 and Y &gt;= 24; presses
        /// anywhere else start a move.
        /// </summary>
        private void GlideTextBox_MouseDown(object sender, MouseEventArgs e)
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
        /// Every drag mode ends when the button is released.
        /// </summary>
        private void GlideTextBox_MouseUp(object sender, MouseEventArgs e)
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
            // GlideTextBox
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Name = "GlideTextBox";
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.GlideTextBox_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.GlideTextBox_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.GlideTextBox_MouseUp);
            this.GotFocus += (object sender, EventArgs e) => { this.Invalidate(); };
            this.LostFocus += (object sender, EventArgs e) => { this.Invalidate(); };
            this.ResumeLayout(false);

        }
        #endregion

        #region IEmbeddedControl Members
        /// <summary>
        /// Returns Control.Name as set by InitializeComponent.
        /// </summary>
        string IEmbeddedControl.Name
        {
            get { return this.Name; }
        }
        #endregion
    }
}
