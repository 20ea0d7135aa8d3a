/*
 * Acts as a placeholder for an image on a design surface: it paints only a light-grey square, plus
 * a two-pixel orange frame while focused. Pressing near the right or bottom edge resizes it, and
 * pressing anywhere else drags it. Flags set on button-down decide what each move event does until
 * button-up clears them.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Calriren.Win.Motif.Glide
{
    public class GlideImage : UserControl, IEmbeddedControl
    {
        public GlideImage()
        {
            // This call is required by the designer.
            InitializeComponent();

            // Add any initialization after the InitializeComponent() call.
            this._settings = new GlideImageSettings(this);

            // Starts as a 32-by-32 square; unlike the text controls, it sets no font.
            this.Width = 32;
            this.Height = 32;
        }

        #region Override
        protected override void OnPaint(PaintEventArgs e)
        {
            // Locks on the control itself, so painting waits for any other code holding a lock on
            // this instance.
            lock (this)
            {
                // The fill covers the whole client area; repaints on focus changes come from the
                // GotFocus and LostFocus handlers.
                e.Graphics.FillRectangle(Brushes.LightGray, new Rectangle(0, 0, this.Width, this.Height));
                if (this.Focused)
                {
                    e.Graphics.DrawRectangle(Pens.Orange, new Rectangle(0, 0, this.Width - 1, this.Height - 1));
                    e.Graphics.DrawRectangle(Pens.Orange, new Rectangle(1, 1, this.Width - 3, this.Height - 3));
                }
            }
        }
        #endregion

        #region ISettings
        /// <summary>
        /// Held as the concrete settings type but handed out only through the ISettings property.
        /// </summary>
        private GlideImageSettings _settings;

        public ISettings Settings
        {
            get { return this._settings; }
        }
        #endregion

        #region Scaling & Moving

        private bool _sizeV, _sizeH, _move;
        private Point _sizeRef;

        /// <summary>
        /// Resize deltas are measured from the previous move event, so the reference point follows
        /// the pointer. For example, Height 32 with a last Y of 30 and the pointer now at 26
        /// shrinks Height to 28.
        /// </summary>
        private void GlideImage_MouseMove(object sender, MouseEventArgs e)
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
                // When dragging, the early return leaves _sizeRef at the grab point, because the
                // pointer coordinates are relative to a control that has just moved along with it.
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
            // Also updated while merely hovering, which gives MouseDown's drag its starting
            // reference.
            this._sizeRef = new Point(e.X, e.Y);
        }

        /// <summary>
        /// On the default 32-pixel square the 8-pixel bands start at 24, so a press at (30,30)
        /// resizes both ways and a press at (10,10) moves the control.
        /// </summary>
        private void GlideImage_MouseDown(object sender, MouseEventArgs e)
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

        private void GlideImage_MouseUp(object sender, MouseEventArgs e)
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
            // GlideImage
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Name = "GlideImage";
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.GlideImage_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.GlideImage_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.GlideImage_MouseUp);
            this.GotFocus += (object sender, EventArgs e) => { this.Invalidate(); };
            this.LostFocus += (object sender, EventArgs e) => { this.Invalidate(); };
            this.ResumeLayout(false);

        }
        #endregion

        #region IEmbeddedControl Members
        string IEmbeddedControl.Name
        {
            get { return this.Name; }
        }
        #endregion
    }
}
