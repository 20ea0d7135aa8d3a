/*
 * Shows a single-line password field for a design surface, painting one asterisk per character of
 * Text instead of the text itself. Every assignment to Text rebuilds the masked string in _pwdText
 * before repainting, so OnPaint only reads it. The mouse handlers let the field be dragged, or
 * resized from an 8-pixel band on its right and bottom edges. Their state is kept in three flags
 * and the last pointer position.
 */
using System;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using Calriren.Win.Motif;

namespace Calriren.Win.Motif.Glide
{
    public class GlidePasswordBox : UserControl, IEmbeddedControl
    {
        public GlidePasswordBox()
        {
            // This call is required by the designer.
            InitializeComponent();

            // Add any initialization after the InitializeComponent() call.
            this._font = GlideFonts.Droid_12;
            // The font comes from GlideFont's cache at 12 points, matching the Droid_12 value in
            // _font.
            this.Font = GlideFont.DroidSans(12);
            this._ha = StringAlignment.Near;
            this._foreColor = Color.Black;

            this._settings = new GlidePasswordBoxSettings(this);

            this.Width = 80;
            this.Height = 32;
            // Runs last so that _pwdText is an empty string, not null, before the first paint
            // while Text is still unset.
            this.UpdatePwdText();
        }

        #region Properties
        private ISettings _settings;

        public override string Text
        {
            get { return this._text; }
            set
            {
                // _text keeps the real value and the getter returns it unmasked; only drawing uses
                // the asterisk form.
                this._text = value;
                this.UpdatePwdText();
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
                // The GlideFonts value is cast to int and used as the point size.
                this.Font = GlideFont.DroidSans((int)value);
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

        public ISettings Settings
        {
            get { return _settings; }
        }

        private string _text, _pwdText;
        private GlideFonts _font;
        private StringAlignment _ha;
        private Color _foreColor;
        #endregion

        protected override void OnPaint(PaintEventArgs e)
        {
            lock (this)
            {
                // The white fill and grey border go down first, then the text, then the focus
                // frame on top, so the frame covers the grey border.
                e.Graphics.FillRectangle(Brushes.White, new Rectangle(0, 0, this.Width, this.Height));
                e.Graphics.DrawRectangle(Pens.Gray, new Rectangle(0, 0, this.Width - 1, this.Height - 1));
                var format = new StringFormat();
                format.Alignment = this._ha;
                using (var brush = new SolidBrush(this._foreColor))
                    e.Graphics.DrawString(_pwdText, this.Font, brush, new Rectangle(0, this.Height / 2 - this.Font.Height / 2, this.Width, this.Font.Height), format);
                format.Dispose();
                if (this.Focused)
                {
                    e.Graphics.DrawRectangle(Pens.Orange, new Rectangle(0, 0, this.Width - 1, this.Height - 1));
                    e.Graphics.DrawRectangle(Pens.Orange, new Rectangle(1, 1, this.Width - 3, this.Height - 3));
                }
            }
        }

        /// <summary>
        /// Appends one '*' at a time until the mask is as long as _text. For example, "abc" gives
        /// "***", and a null or empty Text gives an empty mask.
        /// </summary>
        private void UpdatePwdText()
        {
            _pwdText = string.Empty;
            if (_text != null)
                while (_pwdText.Length < this._text.Length)
                    _pwdText += "*";
        }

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
            // GlidePasswordBox
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Name = "GlidePasswordBox";
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.GlidePasswordBox_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.GlidePasswordBox_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.GlidePasswordBox_MouseUp);
            this.GotFocus += (object sender, EventArgs e) => { this.Invalidate(); };
            this.LostFocus += (object sender, EventArgs e) => { this.Invalidate(); };
            this.ResumeLayout(false);

        }
        #endregion

        #region Scaling & Moving

        private bool _sizeV, _sizeH, _move;
        private Point _sizeRef;

        private void GlidePasswordBox_MouseMove(object sender, MouseEventArgs e)
        {
            // During a resize, the size grows by the pointer's travel since the previous event,
            // and then the reference moves to the new point.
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
                // Moving returns before _sizeRef is updated. The control follows the pointer, so
                // the pointer's relative position stays near the grab point, which must remain the
                // reference.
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
            this._sizeRef = new Point(e.X, e.Y);
        }

        /// <summary>
        /// With the default 80-by-32 size, X &gt;= 72 grabs the right edge and Y &gt;= 24 grabs the
        /// bottom; a press in neither band starts a move.
        /// </summary>
        private void GlidePasswordBox_MouseDown(object sender, MouseEventArgs e)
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
        /// Releasing the button clears every drag flag, whichever one was set.
        /// </summary>
        private void GlidePasswordBox_MouseUp(object sender, MouseEventArgs e)
        {
            this._sizeH = false;
            this._sizeV = false;
            this._move = false;
            this.Cursor = Cursors.Default;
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
