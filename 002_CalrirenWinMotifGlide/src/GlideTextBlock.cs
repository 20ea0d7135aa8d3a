/*
 * Draws a block of text for a design surface, laid out in the full client rectangle with separate
 * horizontal and vertical alignment and an optional solid background. Every property setter stores
 * its value in a private field and repaints; OnPaint reads only those fields and the cached Font.
 * An 8-pixel band on the right and bottom edges resizes the block, and a press anywhere else drags
 * it. Three flags and the last pointer position carry the drag state across mouse events.
 */
using System;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using Calriren.Win.Motif;

namespace Calriren.Win.Motif.Glide
{
    public class GlideTextBlock : UserControl, IEmbeddedControl
    {
        public GlideTextBlock()
        {
            // This call is required by the designer.
            InitializeComponent();

            // Add any initialization after the InitializeComponent() call.
            this._font = GlideFonts.Droid_12;
            this.Font = GlideFont.DroidSans(12);
            this._ha = StringAlignment.Near;
            this._va = StringAlignment.Near;
            this._foreColor = Color.Black;
            // The background colour starts black but is painted only once ShowBackColor is turned
            // on.
            this._backColor = Color.Black;
            this._showBack = false;

            this.Width = 100;
            this.Height = 32;

            this._settings = new GlideTextBlockSettings(this);
        }

        #region Properties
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

        public StringAlignment TextVerticalAlign
        {
            get { return this._va; }
            set
            {
                this._va = value;
                this.Invalidate();
            }
        }

        public GlideFonts GFont
        {
            get { return this._font; }
            set
            {
                this._font = value;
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

        /// <summary>
        /// Declared here without override, so it hides Control.BackColor; OnPaint uses this value,
        /// not the inherited one.
        /// </summary>
        public Color BackColor
        {
            get { return this._backColor; }
            set
            {
                this._backColor = value;
                this.Invalidate();
            }
        }

        public ISettings Settings
        {
            get { return _settings; }
        }

        /// <summary>
        /// Off by default, which leaves the area behind the text unpainted by OnPaint.
        /// </summary>
        public bool ShowBackColor
        {
            get { return this._showBack; }
            set
            {
                this._showBack = value;
                this.Invalidate();
            }
        }

        private string _text;
        private GlideFonts _font;
        private StringAlignment _ha;
        private StringAlignment _va;
        private Color _foreColor;
        private Color _backColor;
        private bool _showBack;

        private ISettings _settings;
        #endregion

        protected override void OnPaint(PaintEventArgs e)
        {
            lock (this)
            {
                // The fill is drawn before the text so the text stays on top of it.
                if (this._showBack)
                {
                    using (var back = new SolidBrush(this._backColor))
                        e.Graphics.FillRectangle(back, new Rectangle(0, 0, this.Width, this.Height));
                }
                // The layout rectangle is the whole control, so DrawString wraps long text over
                // several lines and LineAlignment positions those lines vertically. For example,
                // Far with Height 32 puts the last line against the bottom edge.
                var format = new StringFormat();
                format.Alignment = this._ha;
                format.LineAlignment = this._va;
                using (var brush = new SolidBrush(this._foreColor))
                    e.Graphics.DrawString(this._text, this.Font, brush, new Rectangle(0, 0, this.Width, this.Height), format);
                format.Dispose();
                // The two-pixel focus frame is drawn last so it lies over both the text and the
                // background.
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

        private void GlideTextBlock_MouseMove(object sender, MouseEventArgs e)
        {
            // Width and height each change by the pointer's movement since the previous event, and
            // the repaint lets the text re-wrap at the new size.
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
                // A move shifts Left and Top by the distance from the grab point and returns
                // without updating _sizeRef. Once the control follows the pointer, the pointer's
                // control-relative position snaps back towards that point.
                if (this._move)
                {
                    this.Left += e.X - this._sizeRef.X;
                    this.Top += e.Y - this._sizeRef.Y;
                    return;
                }
                // Outside a drag only the cursor changes: SizeNWSE in the corner, SizeWE on the
                // right band and SizeNS on the bottom band.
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
            // Stored even while hovering; MouseDown depends on this because it sets no reference
            // of its own.
            this._sizeRef = new Point(e.X, e.Y);
        }

        /// <summary>
        /// With Width 100 and Height 32, a press at (95,10) resizes the width, (50,28) the height
        /// and (95,28) both. A press at (50,10) starts a move with the SizeAll cursor.
        /// </summary>
        private void GlideTextBlock_MouseDown(object sender, MouseEventArgs e)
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
        /// Ends any drag and sets the cursor back to the default arrow.
        /// </summary>
        private void GlideTextBlock_MouseUp(object sender, MouseEventArgs e)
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
            // GlideTextBlock
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Name = "GlideTextBlock";
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.GlideTextBlock_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.GlideTextBlock_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.GlideTextBlock_MouseUp);
            this.GotFocus += (object sender, EventArgs e) => { this.Invalidate(); };
            this.LostFocus += (object sender, EventArgs e) => { this.Invalidate(); };
            this.ResumeLayout(false);

        }
        #endregion

        #region IEmbeddedControl Members
        /// <summary>
        /// Reports Control.Name, which InitializeComponent sets to the class name.
        /// </summary>
        string IEmbeddedControl.Name
        {
            get { return this.Name; }
        }
        #endregion
    }
}
