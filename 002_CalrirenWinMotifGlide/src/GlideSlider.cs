/*
 * A Windows Forms user control that keeps a slider's settings: direction, snap and tick intervals,
 * tick color, knob size and a value range. It repaints on each change and offers these settings
 * for editing through a GlideSliderSettings built in the constructor. Minimum, Maximum and Value
 * keep Minimum below Maximum, with Value clamped between them. The mouse handlers share the
 * _sizeH, _sizeV and _move flags and _sizeRef. MouseMove records the pointer, MouseDown picks
 * resize or move from where the press lands, later MouseMove calls apply the drag, and MouseUp
 * ends it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Calriren.Win.Motif.Glide
{
    public class GlideSlider : UserControl, IEmbeddedControl
    {
        #region Variables
        /// <summary>
        /// Effecient Settings
        /// </summary>
        private ISettings _settings;
        #endregion

        #region Properties
        /// <summary>
        /// Flow direction
        /// </summary>
        public GlideOrientations Direction
        {
            get
            {
                return _dir;
            }
            set
            {
                _dir = value;
                Invalidate();
            }
        }
        /// <summary>
        /// SnapInterval, TickInterval and KnobSize accept any int without a check. Like Direction
        /// and TickColor, their setters store the value and call Invalidate to queue a repaint.
        /// </summary>
        public int SnapInterval
        {
            get
            {
                return _snap;
            }
            set
            {
                _snap = value;
                Invalidate();
            }
        }
        public int TickInterval
        {
            get
            {
                return _tick;
            }
            set
            {
                _tick = value;
                Invalidate();
            }
        }
        public Color TickColor
        {
            get
            {
                return _tickColor;
            }
            set
            {
                _tickColor = value;
                Invalidate();
            }
        }
        public int KnobSize
        {
            get
            {
                return _knob;
            }
            set
            {
                _knob = value;
                Invalidate();
            }
        }
        public int Value
        {
            get
            {
                return _value;
            }
            set
            {
                // Clamps into Minimum to Maximum before storing. With a range of 0 to 100, setting
                // 120 stores 100 and setting -5 stores 0.
                if (value > _max)
                {
                    value = _max;
                }
                if (value < _min)
                {
                    value = _min;
                }
                _value = value;
                Invalidate();

            }
        }
        public int Maximum
        {
            get { return _max; }
            set
            {
                // Zero and negative values are ignored, but the checks below still run. With
                // Minimum 50, setting 30 stores 30, then 50 >= 30 raises it to 51.
                if (value > 0)
                {
                    _max = value;
                }
                if (_min >= _max)
                {
                    _max = _min + 1;
                }
                // Pulls Value down to the new maximum so it stays in range without going through
                // the Value setter.
                if(_value > _max)
                {
                    _value = _max;
                }
                Invalidate();
            }
        }
        public int Minimum
        {
            get { return _min; }
            set
            {
                // Negative values are ignored. Zero, the default, can be set again.
                if (value >= 0)
                {
                    _min = value;
                }
                // Keeps the minimum below the maximum. With Maximum 100, setting 150 stores 150
                // and then drops it to 99. Maximum is always at least 1, so the result stays
                // non-negative.
                if (_min >= _max)
                {
                    _min = _max - 1;
                }
                // Raises Value to the new minimum if it was below it.
                if (_value < _min)
                {
                    _value = _min;
                }
                Invalidate();
            }
        }
        /// <summary>
        /// Display Settings
        /// </summary>
        public ISettings Settings
        {
            get { return _settings; }
        }
        #endregion

        #region Private Variables
        /// <summary>
        /// Horizontal or Vertical
        /// </summary>
        private GlideOrientations _dir;
        private int _snap;
        private int _tick;
        private Color _tickColor;
        private int _knob;
        /// <summary>
        /// _min is not set in the constructor and so starts at 0. Together with _max and _value it
        /// holds _min &lt; _max and _min &lt;= _value &lt;= _max.
        /// </summary>
        private int _min;
        private int _max;
        private int _value;
        // Sizing Vars
        private bool _sizeV, _sizeH, _move;
        /// <summary>
        /// Holds the last pointer position in control coordinates. During a resize it is refreshed
        /// on every move, and during a move it stays at the grab point.
        /// </summary>
        private Point _sizeRef;
        #endregion
        
        public GlideSlider()
        {
            InitializeComponent();
            // Direction
            _dir = GlideOrientations.Horizontal;
            _snap = 10;
            _tick = 10;
            _tickColor = Color.Black;
            _knob = 10;
            _max = 100;
            _value = 0;
            // Default size is 200 by 30, with a range of 0 to 100 and Value 0.
            this.Width = 200;
            this.Height = 30;
            // Built after the defaults are set. Settings always returns this one instance.
            _settings = new GlideSliderSettings(this);
        }

        #region Events
        protected override void OnPaint(PaintEventArgs e)
        {
            // Painting runs under a lock on the control instance, so any other code locking the
            // same object waits while a frame is drawn.
            lock (this)
            {
                e.Graphics.DrawRectangle(Pens.Red, new Rectangle(0, 0, this.Width - 1, this.Height - 1));
                var _sf = new StringFormat();
                _sf.LineAlignment = StringAlignment.Center; // Vertical Align
                _sf.Alignment = StringAlignment.Center; // Horizontal Align
                e.Graphics.DrawString("Pending GHI Response", this.Font, Brushes.Red, new Rectangle(0, 0, this.Width, this.Height), _sf);
                // The StringFormat is disposed right after use, since a new one is created on
                // every paint.
                _sf.Dispose();
                // When the control has focus, two nested orange rectangles draw a 2-pixel outline
                // over the red border. The GotFocus and LostFocus handlers invalidate so this
                // outline appears and disappears.
                if (this.Focused)
                {
                    e.Graphics.DrawRectangle(Pens.Orange, new Rectangle(0, 0, this.Width - 1, this.Height - 1));
                    e.Graphics.DrawRectangle(Pens.Orange, new Rectangle(1, 1, this.Width - 3, this.Height - 3));
                }
            }
        }

        private void GlideSlider_MouseMove(object sender, MouseEventArgs e)
        {
            // Coordinates are relative to the control's top-left corner, which stays in place
            // while resizing. The change since the last move is therefore added to the size: Width
            // 200, _sizeRef.X 195 and e.X 205 give Width 210.
            if (_sizeH || _sizeV) // If we are resizing
            {
                if (_sizeH)
                { this.Width = this.Width + (e.X - _sizeRef.X); }
                if (_sizeV)
                { this.Height = this.Height + (e.Y - _sizeRef.Y); }
                this.Invalidate();
            }
            else
            {
                if (_move)
                {
                    this.Left = this.Left + (e.X - _sizeRef.X);
                    this.Top = this.Top + (e.Y - _sizeRef.Y);
                    // Moving shifts the control under the pointer by the same amount, so the
                    // pointer's position inside it returns to the grab point. Returning here keeps
                    // _sizeRef at that grab point instead of overwriting it.
                    return;
                }
                else
                {
                    // When nothing is being dragged, an 8-pixel band along the right and bottom
                    // edges chooses a resize cursor. With Width 200 the band starts at X 192, and
                    // the bottom-right corner gives the diagonal cursor.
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
            }
            // Recorded on every move except a drag of the whole control. MouseDown sets no
            // reference, so the first drag step measures from the last position stored here.
            _sizeRef = new Point(e.X, e.Y);
        }

        private void GlideSlider_MouseDown(object sender, MouseEventArgs e)
        {
            // Uses the same 8-pixel bands as the hover cursor. The corner sets both flags, the
            // right band only horizontal and the bottom band only vertical. A press anywhere else
            // starts a move.
            if (e.X >= this.Width - 8)
            {
                if (e.Y >= this.Height - 8)
                {
                    _sizeH = true;
                    _sizeV = true;
                }
                else
                {
                    _sizeH = true;
                }
            }
            else if (e.Y >= this.Height - 8)
            {
                _sizeV = true;
            }
            else
            {
                _move = true;
                this.Cursor = Cursors.SizeAll;
            }
        }

        private void GlideSlider_MouseUp(object sender, MouseEventArgs e)
        {
            // Clearing all three flags ends any drag, so later moves go back to updating the hover
            // cursor.
            _sizeH = false;
            _sizeV = false;
            _move = false;
            this.Cursor = Cursors.Default;
        }
        #endregion
        #region Designer
        protected override void Dispose(bool disposing)
        {
            // Disposes the component container only on an explicit dispose, then lets the base
            // class release the control.
            if (disposing && (components != null)) { components.Dispose(); }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Wires the three mouse handlers and the focus repaint handlers. AutoScaleMode None keeps
        /// the control from rescaling its pixel sizes to the font or display.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Name = "GlideSlider";
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.GlideSlider_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.GlideSlider_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.GlideSlider_MouseUp);
            this.GotFocus += (object sender, EventArgs e) => { Invalidate(); };
            this.LostFocus += (object sender, EventArgs e) => { Invalidate(); };
            this.ResumeLayout(false);

        }
        #endregion
        #region Embedded
        /// <summary>
        /// GHI's Generated Name
        /// </summary>
        string IEmbeddedControl.Name
        {
            // Explicit interface member that reports the control's own Name.
            get { return this.Name; }
        }
        #endregion
        #region Components        
        private System.ComponentModel.IContainer components;
        #endregion
    }
}
