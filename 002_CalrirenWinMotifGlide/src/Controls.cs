/*
 * Defines six WinForms user controls that paint simple look-alikes of a progress bar, checkbox,
 * button, data grid, radio button and window, each in its own OnPaint. Every control repaints when
 * it gains or loses focus, so OnPaint can draw an orange focus frame. Each control keeps drag
 * state shared by its MouseDown, MouseMove and MouseUp handlers. MouseDown picks a mode from where
 * the press lands, MouseMove applies pointer deltas measured from a remembered point, and MouseUp
 * ends the drag. Each control passes itself to a settings object exposed through Settings, and
 * reports its Name through IEmbeddedControl.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Calriren.Win.Motif.Glide
{
    /// <summary>
    /// Glide ProgressBar user control.
    /// </summary>
    public class GlideProgressBar : System.Windows.Forms.UserControl, IEmbeddedControl
    {
        private ISettings _settings;
        /// <summary>
        /// Control settings.
        /// </summary>
        public ISettings Settings { get { return _settings; } }
        private int _value;
        /// <summary>
        /// Current progress value.
        /// </summary>
        public int Value
        {
            get { return _value; }
            set
            {
                // Only the upper bound is clamped: with MaxValue 100, setting 150 stores 100.
                // Invalidate queues a repaint so the bar shows the new value.
                if (value > _max)
                    value = _max;
                _value = value;
                Invalidate();
            }
        }

        private GlideDirections _dir;
        /// <summary>
        /// Direction that progress bar moves as Value increases.
        /// </summary>
        public GlideDirections Direction
        {
            get { return _dir; }
            set
            {
                _dir = value;
                Invalidate();
            }
        }

        private int _max;
        /// <summary>
        /// Maximum value that Value can be set to.
        /// </summary>
        public int MaxValue
        {
            get { return _max; }
            set 
            {
                // Non-positive values are ignored, so _max stays at least 1 and OnPaint's
                // value/max division never divides by zero. Even when the new max is rejected, the
                // current value is re-clamped and a repaint is queued. Lowering max from 100 to 40
                // while Value is 70 leaves Value at 40.
                if (value > 0)
                    _max = value;
                if (_value > _max)
                    _value = _max;
                Invalidate();
            }
        }

        /// <summary>
        /// Creates a new GlideProgressBar object.
        /// </summary>
        public GlideProgressBar()
        {
            InitializeComponent();
            Width = 80;
            Height = 16;
            _max = 100;
            _value = 0;
            _dir = GlideDirections.Right;
            _settings = new GlideProgressBarSettings(this);
        }

        /// <summary>
        /// Paints a white face with a gray one-pixel border, then a blue fill sized by
        /// Value/MaxValue inside that border, and finally the focus frame. All of it runs while
        /// holding a lock on the control.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            lock (this)
            {
                e.Graphics.FillRectangle(Brushes.White, new System.Drawing.Rectangle(0, 0, Width, Height));
                e.Graphics.DrawRectangle(Pens.Gray, new System.Drawing.Rectangle(0, 0, Width - 1, Height - 1));
                // The fill width scales the interior (Width minus the two border pixels) by the
                // progress ratio. With Width 80, Value 50 and MaxValue 100, p is 78 × 0.5 = 39,
                // truncated to an int when drawn.
                double p = (Width - 2) * ((double)_value / (double)_max);
                // Right grows from x = 1, and any other direction anchors the fill to the right
                // edge. With Width 80 and p 39, the fill starts at 80 − 39 − 1 = 40 and covers x
                // 40..78, stopping just inside the border at 79.
                if(_dir == GlideDirections.Right)
                    e.Graphics.FillRectangle(Brushes.Blue, new System.Drawing.Rectangle(1, 1, (int)p, Height - 2));
                else
                    e.Graphics.FillRectangle(Brushes.Blue, new System.Drawing.Rectangle(Width - (int)p - 1, 1, (int)p, Height - 2));

                // The two orange rectangles overlay the outer two pixel rings and are drawn last
                // so they sit over the fill. The GotFocus and LostFocus handlers in
                // InitializeComponent invalidate the control, which makes this frame appear and
                // disappear.
                if (Focused)
                {
                    e.Graphics.DrawRectangle(Pens.Orange, new System.Drawing.Rectangle(0, 0, Width - 1, Height - 1));
                    e.Graphics.DrawRectangle(Pens.Orange, new System.Drawing.Rectangle(1, 1, Width - 3, Height - 3));
                }
            }
        }

        /// <summary>
        /// Wires the mouse handlers that drive drag-move and drag-resize, and makes any focus
        /// change trigger a repaint. AutoScaleMode None keeps sizes in raw pixels.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // GlideProgressBar
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Name = "GlideProgressBar";
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.GlideProgressBar_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.GlideProgressBar_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.GlideProgressBar_MouseUp);
            this.GotFocus += new System.EventHandler((object sender, EventArgs e) => { Invalidate(); });
            this.LostFocus += new System.EventHandler((object sender, EventArgs e) => { Invalidate(); });
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Drag state shared by the three mouse handlers: MouseDown sets the flags, MouseMove acts
        /// on them and MouseUp clears them. _sizeRef holds a pointer position in control
        /// coordinates.
        /// </summary>
        private bool _sizeV;
        private bool _sizeH;
        private bool _move;
        private System.Drawing.Point _sizeRef;
        /// <summary>
        /// During a resize the delta since the previous event is added and _sizeRef is advanced.
        /// The control's origin stays put, so each event must add only its own increment. Dragging
        /// the right edge from X 75 to 80 and then to 84 grows Width by 5 and then by 4.
        /// </summary>
        private void GlideProgressBar_MouseMove(object sender, MouseEventArgs e)
        {
            if (_sizeH || _sizeV)
            {
                if (_sizeH)
                    Width += e.X - _sizeRef.X;
                if (_sizeV)
                    Height += e.Y - _sizeRef.Y;
                Invalidate();
            }
            else if (_move)
            {
                // While moving, the control shifts along with the pointer, so returning before
                // _sizeRef is updated keeps the original grab point as the reference. If the grab
                // was at (10, 5) and the pointer is now at (14, 5) relative to the control, Left
                // grows by 4 and the pointer is back at (10, 5) relative.
                Left += e.X - _sizeRef.X;
                Top += e.Y - _sizeRef.Y;
                return;
            }
            else
            {
                // With no drag active, the cursor previews what a press would do. The last 8
                // pixels on the right (X 72..79 for Width 80) mean horizontal resize, and the
                // bottom 8 rows mean vertical resize. The corner where both zones overlap means
                // diagonal resize.
                if (e.X >= Width - 8)
                {
                    if (e.Y >= Height - 8)
                        Cursor = Cursors.SizeNWSE;
                    else
                        Cursor = Cursors.SizeWE;
                }
                else if (e.Y >= Height - 8)
                    Cursor = Cursors.SizeNS;
                else
                    Cursor = Cursors.Default;
            }
            // Recorded on every hover move, so a press starts measuring from the latest pointer
            // position.
            _sizeRef = new System.Drawing.Point(e.X, e.Y);
        }

        /// <summary>
        /// Uses the same 8-pixel zones as the hover cursor in MouseMove. The corner sets both
        /// flags, the right strip only width and the bottom strip only height. A press anywhere
        /// else starts a move and shows the four-way cursor. The flags are cleared only in MouseUp.
        /// </summary>
        private void GlideProgressBar_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.X >= Width - 8)
            {
                if (e.Y >= Height - 8)
                {
                    _sizeH = true;
                    _sizeV = true;
                }
                else
                {
                    _sizeH = true;
                }
            }
            else if (e.Y >= Height - 8)
            {
                _sizeV = true;
            }
            else
            {
                _move = true;
                Cursor = Cursors.SizeAll;
            }
        }

        /// <summary>
        /// Ends any drag by clearing every flag and restoring the default cursor, whichever mode
        /// was active.
        /// </summary>
        private void GlideProgressBar_MouseUp(object sender, MouseEventArgs e)
        {
            _sizeH = false;
            _sizeV = false;
            _move = false;
            Cursor = Cursors.Default;
        }

        #region IEmbeddedControl Members
        /// <summary>
        /// Explicit interface member that reports the control's current Name, which
        /// InitializeComponent first sets to the class name.
        /// </summary>
        string IEmbeddedControl.Name
        {
            get { return Name; }
        }
        #endregion

        #region IDisposable Members
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the designer container when managed resources are being released, then defers
        /// to the base control's cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }
        #endregion
    }

    /// <summary>
    /// Glide Checkbox user control.
    /// </summary>
    public class GlideCheckbox : System.Windows.Forms.UserControl, IEmbeddedControl
    {
        /// <summary>
        /// Held as the concrete settings type but exposed through ISettings.
        /// </summary>
        private GlideCheckboxSettings _settings;
        /// <summary>
        /// Control settings.
        /// </summary>
        public ISettings Settings { get { return _settings; } }
        private bool _checked;
        /// <summary>
        /// Checked state of the checkbox.
        /// </summary>
        public bool Checked
        {
            get { return _checked; }
            set { _checked = value; Invalidate(); }
        }

        private bool _move;
        private System.Drawing.Point _sizeRef;

        /// <summary>
        /// Creates a new GlideCheckbox object.
        /// </summary>
        public GlideCheckbox()
        {
            InitializeComponent();
            // Settings are created after InitializeComponent, then the size is set to 32 × 32 to
            // match the image drawn in OnPaint.
            _settings = new GlideCheckboxSettings(this);
            Width = 32;
            Height = 32;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            lock (this)
            {
                // The checked or unchecked bitmap from Resources is scaled into a 32 × 32 square
                // at the origin, whatever the control's size. The transparent BackColor from
                // InitializeComponent lets the parent show around it.
                e.Graphics.DrawImage(_checked ? Resources.checkbox : Resources.checkbox_uc, 0, 0, 32, 32);

                if (Focused)
                {
                    e.Graphics.DrawRectangle(Pens.Orange, new System.Drawing.Rectangle(0, 0, Width - 1, Height - 1));
                    e.Graphics.DrawRectangle(Pens.Orange, new System.Drawing.Rectangle(1, 1, Width - 3, Height - 3));
                }
            }
        }

        /// <summary>
        /// Supports moving only. While moving, _sizeRef stays at the grab point because the control
        /// follows the pointer. When idle, _sizeRef tracks the latest position so a press starts
        /// from there.
        /// </summary>
        private void GlideCheckbox_MouseMove(object sender, MouseEventArgs e)
        {
            if (_move)
            {
                Left += e.X - _sizeRef.X;
                Top += e.Y - _sizeRef.Y;
                return;
            }
            _sizeRef = new System.Drawing.Point(e.X, e.Y);
        }

        /// <summary>
        /// Any press starts a move, since this control has no resize zones.
        /// </summary>
        private void GlideCheckbox_MouseDown(object sender, MouseEventArgs e)
        {
            _move = true;
            Cursor = Cursors.SizeAll;
        }

        private void GlideCheckbox_MouseUp(object sender, MouseEventArgs e)
        {
            _move = false;
            Cursor = Cursors.Default;
        }

        private System.ComponentModel.IContainer components = null;
        #region IDisposable Members

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }
        #endregion

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // GlideCheckbox
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Name = "GlideCheckbox";
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.GlideCheckbox_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.GlideCheckbox_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.GlideCheckbox_MouseUp);
            this.GotFocus += new System.EventHandler((object sender, EventArgs e) => { Invalidate(); });
            this.LostFocus += new System.EventHandler((object sender, EventArgs e) => { Invalidate(); });
            this.ResumeLayout(false);
        }

        #region IEmbeddedControl Members
        string IEmbeddedControl.Name
        {
            get { return Name; }
        }
        #endregion
    }

    /// <summary>
    /// Glide Button user control.
    /// </summary>
    public class GlideButton : System.Windows.Forms.UserControl, IEmbeddedControl
    {
        private string _text;
        /// <summary>
        /// Text that appears on the button.
        /// </summary>
        public override string Text
        {
            // Text is kept in its own field rather than in the base control's text, and setting it
            // queues a repaint.
            get { return _text; }
            set
            {
                _text = value;
                Invalidate();
            }
        }

        private GlideFonts _font;
        /// <summary>
        /// Font of button text.
        /// </summary>
        public GlideFonts GFont
        {
            get { return _font; }
            set
            {
                _font = value;
                // The enum's integer value is passed as the size to GlideFont.DroidSans. The
                // constructor pairs Droid_12 with DroidSans(12) directly.
                Font = GlideFont.DroidSans((int)value);
                Invalidate();
            }
        }

        /// <summary>
        /// Horizontal text alignment used in OnPaint. The constructor sets it to Center and nothing
        /// else in this class changes it.
        /// </summary>
        private System.Drawing.StringAlignment _ha;

        private System.Drawing.Color _tint;
        /// <summary>
        /// Tint color of the button.
        /// </summary>
        public System.Drawing.Color TintColor
        {
            get { return _tint; }
            set { _tint = value; Invalidate(); }
        }
        /// <summary>
        /// Used as the alpha of the tint overlay in OnPaint. A value of 0 skips the overlay and 255
        /// covers the face with solid TintColor.
        /// </summary>
        private byte _tintAmount;
        /// <summary>
        /// Tint amount of the color in the button.
        /// </summary>
        public byte TintAmount
        {
            get { return _tintAmount; }
            set { _tintAmount = value; Invalidate(); }
        }

        private System.Drawing.Color _foreColor;
        /// <summary>
        /// Button text color.
        /// </summary>
        public System.Drawing.Color FontColor
        {
            get { return _foreColor; }
            set { _foreColor = value; Invalidate(); }
        }

        private System.Drawing.Color _disabled;
        private ISettings _settings;
        /// <summary>
        /// Control settings.
        /// </summary>
        public ISettings Settings { get { return _settings; } }

        public System.Drawing.Color DisabledFontColor
        {
            get { return _disabled; }
            set { _disabled = value; Invalidate(); }
        }

        /// <summary>
        /// Creates a new GlideButton object.
        /// </summary>
        public GlideButton()
        {
            // The font field and Font are set together so GFont and the drawn font agree from the
            // start.
            InitializeComponent();
            _font = GlideFonts.Droid_12;
            Font = GlideFont.DroidSans(12);
            _ha = StringAlignment.Center;
            _foreColor = System.Drawing.Color.Black;
            _tint = System.Drawing.Color.Black;
            _tintAmount = 0;
            _settings = new GlideButtonSettings(this);
            _disabled = System.Drawing.Color.DarkGray;
            Width = 80;
            Height = 32;
        }

        /// <summary>
        /// Draws a raised face: a white-to-light-gray vertical gradient fill, a border that darkens
        /// toward the bottom, and a light line along the bottom row. The optional tint, the
        /// centered text and the focus frame follow. The brushes and pens created here are disposed
        /// once drawn.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            lock (this)
            {
                System.Drawing.Color c2 = System.Drawing.Color.FromArgb(212, 212, 212);
                // A 90-degree angle runs each gradient from top to bottom. The border goes from
                // light gray 212 to dark gray 102, and the face goes from white to the same light
                // gray.
                Brush brush_o = new LinearGradientBrush(new System.Drawing.Rectangle(0, 0, Width, Height - 1), c2,
                    System.Drawing.Color.FromArgb(102, 102, 102), 90.0f);
                Brush brush_i = new LinearGradientBrush(new System.Drawing.Rectangle(1, 1, Width - 1, Height - 2),
                    System.Drawing.Color.White, c2, 90.0f);
                Pen pen_o = new Pen(brush_o);
                Pen pen_i = new Pen(c2);
                // The face and border use Height − 2 so the bottom row stays free for the separate
                // line drawn just after.
                e.Graphics.FillRectangle(brush_i, new System.Drawing.Rectangle(0, 0, Width - 1, Height - 2));
                e.Graphics.DrawRectangle(pen_o, new System.Drawing.Rectangle(0, 0, Width - 1, Height - 2));
                e.Graphics.DrawLine(pen_i, 0, Height - 1, Width, Height - 1);
                pen_o.Dispose();
                pen_i.Dispose();
                brush_o.Dispose();
                brush_i.Dispose();

                // The tint uses TintAmount as alpha over TintColor. An amount of 128 with red lays
                // a half-transparent red over the face, and the text drawn afterwards stays
                // untinted.
                if (_tintAmount != 0)
                    using (Brush tint = new SolidBrush(System.Drawing.Color.FromArgb(_tintAmount, _tint)))
                        e.Graphics.FillRectangle(tint, new System.Drawing.Rectangle(0, 0, Width - 1, Height - 2));

                // Draw text
                StringFormat format = new StringFormat();
                format.Alignment = _ha;
                // The text band is one font-height tall and vertically centered across the full
                // width. Height 32 and a 16-pixel font give a band from y 8 to 24.
                using (Brush brush = new SolidBrush(_foreColor))
                    e.Graphics.DrawString(_text, Font, brush,
                        new System.Drawing.Rectangle(0, this.Height / 2 - Font.Height / 2, this.Width, Font.Height), format);
                format.Dispose();

                if (Focused)
                {
                    e.Graphics.DrawRectangle(Pens.Orange, new System.Drawing.Rectangle(0, 0, Width - 1, Height - 1));
                    e.Graphics.DrawRectangle(Pens.Orange, new System.Drawing.Rectangle(1, 1, Width - 3, Height - 3));
                }
            }
        }

        private bool _sizeV;
        private bool _sizeH;
        private bool _move;
        private System.Drawing.Point _sizeRef;
        /// <summary>
        /// Uses the same three modes as GlideProgressBar. Resizing adds per-event deltas and
        /// advances _sizeRef. Moving returns early so the grab point stays fixed while the control
        /// follows the pointer. Hovering only swaps the cursor.
        /// </summary>
        private void GlideButton_MouseMove(object sender, MouseEventArgs e)
        {
            if (_sizeH || _sizeV)
            {
                if (_sizeH)
                    Width += e.X - _sizeRef.X;
                if (_sizeV)
                    Height += e.Y - _sizeRef.Y;
                Invalidate();
            }
            else if (_move)
            {
                Left += e.X - _sizeRef.X;
                Top += e.Y - _sizeRef.Y;
                return;
            }
            else
            {
                if (e.X >= Width - 8)
                {
                    if (e.Y >= Height - 8)
                        Cursor = Cursors.SizeNWSE;
                    else
                        Cursor = Cursors.SizeWE;
                }
                else if (e.Y >= Height - 8)
                    Cursor = Cursors.SizeNS;
                else
                    Cursor = Cursors.Default;
            }
            _sizeRef = new System.Drawing.Point(e.X, e.Y);
        }

        /// <summary>
        /// A press in the right 8 pixels, the bottom 8 pixels or their corner picks the resize
        /// axes, and a press anywhere else starts a move.
        /// </summary>
        private void GlideButton_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.X >= Width - 8)
            {
                if (e.Y >= Height - 8)
                {
                    _sizeH = true;
                    _sizeV = true;
                }
                else
                {
                    _sizeH = true;
                }
            }
            else if (e.Y >= Height - 8)
            {
                _sizeV = true;
            }
            else
            {
                _move = true;
                Cursor = Cursors.SizeAll;
            }
        }

        /// <summary>
        /// Clears all drag flags and restores the default cursor.
        /// </summary>
        private void GlideButton_MouseUp(object sender, MouseEventArgs e)
        {
            _sizeH = false;
            _sizeV = false;
            _move = false;
            Cursor = Cursors.Default;
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // GlideButton
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Name = "GlideButton";
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.GlideButton_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.GlideButton_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.GlideButton_MouseUp);
            this.GotFocus += new System.EventHandler((object sender, EventArgs e) => { Invalidate(); });
            this.LostFocus += new System.EventHandler((object sender, EventArgs e) => { Invalidate(); });
            this.ResumeLayout(false);
        }

        #region IEmbeddedControl Members
        string IEmbeddedControl.Name
        {
            get { return Name; }
        }
        #endregion

        #region IDisposable Members
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }
        #endregion
    }

    /// <summary>
    /// Glide DataGrid user control.
    /// </summary>
    public class GlideDataGrid : System.Windows.Forms.UserControl, IEmbeddedControl
    {
        /// <summary>
        /// Whether or not the data grid cells can be dragged with the user's finger.
        /// </summary>
        public bool Draggable { get; set; }
        /// <summary>
        /// Whether or not the data grid cells can be selected with a stylus.
        /// </summary>
        public bool TappableCells { get; set; }
        /// <summary>
        /// Whether or not the headers can be clicked to sort after column.
        /// </summary>
        public bool SortableHeaders { get; set; }
        /// <summary>
        /// Color of the grid lines.
        /// </summary>
        public System.Drawing.Color GridColor { get; set; }
        /// <summary>
        /// Whether or not to show headers.
        /// </summary>
        public bool ShowHeaders { get; set; }
        /// <summary>
        /// Whether or not to show the scroll bar.
        /// </summary>
        public bool ShowScrollbar { get; set; }
        /// <summary>
        /// Scroll bar width in pixels.
        /// </summary>
        public int ScrollbarWidth { get; set; }
        
        private int _rowCount;
        /// <summary>
        /// Row count.
        /// </summary>
        public int RowCount
        {
            get { return _rowCount; }
            // Height is derived as RowCount × RowHeight, and that product includes the header row.
            // Setting either property overwrites any height that was set directly.
            set { _rowCount = value; Height = _rowCount * _rowHeight; }
        }

        private int _rowHeight;
        /// <summary>
        /// Row height in pixels.
        /// </summary>
        public int RowHeight
        {
            get { return _rowHeight; }
            // Computes the same product as RowCount: setting RowHeight 30 with RowCount 3 makes
            // Height 90.
            set { _rowHeight = value; Height = _rowCount * _rowHeight; }
        }
        
        /// <summary>
        /// Headers background color.
        /// </summary>
        public System.Drawing.Color HeadersBackColor
        {
            get;
            set;
        }

        /// <summary>
        /// Headers font color.
        /// </summary>
        public System.Drawing.Color HeadersFontColor
        {
            get;
            set;
        }

        /// <summary>
        /// Items background color.
        /// </summary>
        public System.Drawing.Color ItemsBackColor
        {
            get;
            set;
        }

        /// <summary>
        /// Items alternative background color.
        /// </summary>
        public System.Drawing.Color ItemsAltBackColor
        {
            get;
            set;
        }

        /// <summary>
        /// Items font color.
        /// </summary>
        public System.Drawing.Color ItemsFontColor
        {
            get;
            set;
        }

        /// <summary>
        /// Selected item background color.
        /// </summary>
        public System.Drawing.Color SelectedItemBackColor
        {
            get;
            set;
        }

        /// <summary>
        /// Selected item font color.
        /// </summary>
        public System.Drawing.Color SelectedItemFontColor
        {
            get;
            set;
        }

        /// <summary>
        /// Scrollbar background color.
        /// </summary>
        public System.Drawing.Color ScrollbarBackColor
        {
            get;
            set;
        }

        /// <summary>
        /// Scrollbar scrubber color.
        /// </summary>
        public System.Drawing.Color ScrollbarScrubberColor
        {
            get;
            set;
        }

        private ISettings _settings;
        /// <summary>
        /// Control settings.
        /// </summary>
        public ISettings Settings { get { return _settings; } }

        private GlideFonts _font;
        /// <summary>
        /// Font of data grid content.
        /// </summary>
        public GlideFonts GFont
        {
            get { return _font; }
            set
            {
                _font = value;
                Font = GlideFont.DroidSans((int)value);
                Invalidate();
            }
        }

        /// <summary>
        /// Draws a header band in HeadersBackColor, then alternating item bands down to Height,
        /// then the scrollbar strip and the focus frame. Only background bands are painted here.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            lock (this)
            {
                // h is the top of the next band. The first item band uses ItemsAltBackColor, and
                // the bands alternate after that.
                int h = 0;
                Brush brush_i1 = new SolidBrush(ItemsBackColor);
                Brush brush_i2 = new SolidBrush(ItemsAltBackColor);
                Brush brush = brush_i2;
                using (Brush brush_h = new SolidBrush(HeadersBackColor))
                    e.Graphics.FillRectangle(brush_h, new System.Drawing.Rectangle(0, 0, Width, RowHeight));
                h += RowHeight;

                // Bands continue while their top is inside the control. Height 90 and RowHeight 30
                // give the header at 0, the alternate color at 30 and the items color at 60, then
                // stop at 90. A last band reaching past Height is clipped by the control.
                while (h < Height)
                {
                    e.Graphics.FillRectangle(brush, new System.Drawing.Rectangle(0, h, Width, RowHeight));
                    h += RowHeight;
                    if (brush == brush_i1)
                        brush = brush_i2;
                    else
                        brush = brush_i1;
                }
                brush_i1.Dispose();
                brush_i2.Dispose();

                // The scrollbar strip is drawn over the rows along the right edge for the full
                // height. A zero or negative ScrollbarWidth skips it.
                if (ShowScrollbar && ScrollbarWidth > 0)
                    using (Brush brush_s = new SolidBrush(ScrollbarBackColor))
                        e.Graphics.FillRectangle(brush_s, new System.Drawing.Rectangle(Width - ScrollbarWidth, 0, ScrollbarWidth, Height));

                if (Focused)
                {
                    e.Graphics.DrawRectangle(Pens.Orange, new System.Drawing.Rectangle(0, 0, Width - 1, Height - 1));
                    e.Graphics.DrawRectangle(Pens.Orange, new System.Drawing.Rectangle(1, 1, Width - 3, Height - 3));
                }
            }
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // GlideDataGrid
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Name = "GlideDataGrid";
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.GlideDataGrid_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.GlideDataGrid_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.GlideDataGrid_MouseUp);
            this.GotFocus += new System.EventHandler((object sender, EventArgs e) => { Invalidate(); });
            this.LostFocus += new System.EventHandler((object sender, EventArgs e) => { Invalidate(); });
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Creates a new GlideDataGrid object.
        /// </summary>
        public GlideDataGrid() : base()
        {
            // Set up the designer
            InitializeComponent();
            // Settings are created first. The Width and Height set just after are then overwritten
            // for height by the row properties below.
            _settings = new GlideDataGridSettings(this);
            Width = 100;
            Height = 90;

            _font = GlideFonts.Droid_12;
            Font = GlideFont.DroidSans(12);
            // Order matters here. RowCount = 3 while _rowHeight is still 0 sets Height to 0, and
            // RowHeight = 30 then sets it to 90, matching the Height set above.
            RowCount = 3;
            RowHeight = 30;

            // Setup Initial properties
            Draggable = true;
            TappableCells = true;
            SortableHeaders = true;
            ShowHeaders = true;
            ShowScrollbar = true;
            ScrollbarWidth = 4;

            // Setup Color Scheme
            HeadersBackColor = System.Drawing.Color.FromArgb(112, 116, 118);
            HeadersFontColor = System.Drawing.Color.White;
            ItemsBackColor = System.Drawing.Color.White;
            ItemsAltBackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            ItemsFontColor = System.Drawing.Color.Black;
            SelectedItemBackColor = System.Drawing.Color.FromArgb(255, 242, 153);
            SelectedItemFontColor = System.Drawing.Color.Black;
            GridColor = System.Drawing.Color.FromArgb(191, 197, 201);
            ScrollbarBackColor = System.Drawing.Color.FromArgb(192, 192, 192);
            ScrollbarScrubberColor = System.Drawing.Color.Black;
        }

        private bool _sizeH;
        private bool _move;
        private System.Drawing.Point _sizeRef;
        /// <summary>
        /// Only horizontal resizing is offered, since height follows RowCount and RowHeight.
        /// Resizing adds per-event width deltas and advances _sizeRef. Moving returns early so the
        /// grab point stays fixed while the control follows the pointer.
        /// </summary>
        private void GlideDataGrid_MouseMove(object sender, MouseEventArgs e)
        {
            if (_sizeH)
            {
                Width += e.X - _sizeRef.X;
                Invalidate();
            }
            else if (_move)
            {
                Left += e.X - _sizeRef.X;
                Top += e.Y - _sizeRef.Y;
                return;
            }
            else
            {
                if (e.X >= Width - 8)
                    Cursor = Cursors.SizeWE;
                else
                    Cursor = Cursors.Default;
            }
            _sizeRef = new System.Drawing.Point(e.X, e.Y);
        }

        /// <summary>
        /// A press in the right 8-pixel strip starts a width resize, and a press anywhere else
        /// starts a move.
        /// </summary>
        private void GlideDataGrid_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.X >= Width - 8)  
                _sizeH = true;
            else
            {
                _move = true;
                Cursor = Cursors.SizeAll;
            }
        }

        private void GlideDataGrid_MouseUp(object sender, MouseEventArgs e)
        {
            _sizeH = false;
            _move = false;
            Cursor = Cursors.Default;
        }

        #region IEmbeddedControl Members
        string IEmbeddedControl.Name
        {
            get { return Name; }
        }
        #endregion

        #region IDisposable Members
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }
        #endregion
    }

    /// <summary>
    /// Glide RadioButton user control.
    /// </summary>
    public class GlideRadioButton : System.Windows.Forms.UserControl, IEmbeddedControl
    {
        private GlideRadioButtonSettings _settings;
        /// <summary>
        /// Control settings.
        /// </summary>
        public ISettings Settings { get { return _settings; } }

        private bool _checked;
        /// <summary>
        /// Whether or not this RadioButton Checked.
        /// </summary>
        public bool Checked
        {
            get { return _checked; }
            set { _checked = value; Invalidate(); }
        }

        private bool _showBackground;
        /// <summary>
        /// Whether or not this control shows a background.
        /// </summary>
        public bool ShowBackground
        {
            get { return _showBackground; }
            set { _showBackground = value; Invalidate(); }
        }

        private System.Drawing.Color _color;
        /// <summary>
        /// The center color of the button when unselected.
        /// </summary>
        public System.Drawing.Color Color
        {
            get { return _color; }
            set { _color = value; Invalidate(); }
        }

        private System.Drawing.Color _outline;
        /// <summary>
        /// The border color of the button when unselected.
        /// </summary>
        public System.Drawing.Color OutlineColor
        {
            get { return _outline; }
            set { _outline = value; Invalidate(); }
        }

        private System.Drawing.Color _selColor;
        /// <summary>
        /// The center color of the button when selected.
        /// </summary>
        public System.Drawing.Color SelectedColor
        {
            get { return _selColor; }
            set { _selColor = value; Invalidate(); }
        }

        private System.Drawing.Color _selOutline;
        /// <summary>
        /// The border color of the button when selected.
        /// </summary>
        public System.Drawing.Color SelectedOutlineColor
        {
            get { return _selOutline; }
            set { _selOutline = value; Invalidate(); }
        }
        
        /// <summary>
        /// Value and GroupName are only stored; setting them does not queue a repaint.
        /// </summary>
        private string _value;
        /// <summary>
        /// The value this radio button contains.
        /// </summary>
        public string Value
        {
            get { return _value; }
            set { _value = value; }
        }
        
        private string _groupName;
        /// <summary>
        /// The name of the group this radio button is in.
        /// </summary>
        public string GroupName
        {
            get { return _groupName; }
            set { _groupName = value; }
        }

        private bool _move;
        private System.Drawing.Point _sizeRef;

        private System.ComponentModel.IContainer components = null;
        #region IDisposable Members

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }
        #endregion

        /// <summary>
        /// Creates a new GlideRadioButton object.
        /// </summary>
        public GlideRadioButton()
        {
            // The size is set to 32 × 32 to hold the fixed circle drawn in OnPaint. With _checked
            // false, the unselected colors are shown first.
            InitializeComponent();
            _settings = new GlideRadioButtonSettings(this);
            Width = 32;
            Height = 32;
            _checked = false;
            _showBackground = true;
            _groupName = "radioButtonGroup";
            _color = System.Drawing.Color.FromArgb(212, 212, 212);
            _outline = System.Drawing.Color.FromArgb(184, 184, 184);
            _selColor = System.Drawing.Color.FromArgb(53, 139, 246);
            _selOutline = System.Drawing.Color.FromArgb(0, 45, 255);
        }

        /// <summary>
        /// Draws an optional white-to-gray vertical gradient background. On top goes a 23-pixel
        /// circle at (4, 4), filled and outlined with the selected or unselected colors depending
        /// on Checked, then the focus frame. The circle's position and size do not depend on the
        /// control's size.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            lock (this)
            {
                if (_showBackground)
                {
                    using (Brush back = new LinearGradientBrush(new System.Drawing.Rectangle(0, 0, Width, Height),
                        System.Drawing.Color.White, System.Drawing.Color.FromArgb(210, 210, 210), 90.0f))
                        e.Graphics.FillRectangle(back, new System.Drawing.Rectangle(0, 0, Width, Height));
                }

                System.Drawing.Color outline = _checked ? _selOutline : _outline;
                System.Drawing.Color color = _checked ? _selColor : _color;

                using (Brush fill = new SolidBrush(color))
                    e.Graphics.FillEllipse(fill, new System.Drawing.Rectangle(4, 4, 23, 23));
                using (Pen pen = new Pen(outline))
                    e.Graphics.DrawEllipse(pen, new System.Drawing.Rectangle(4, 4, 23, 23));

                if (Focused)
                {
                    e.Graphics.DrawRectangle(Pens.Orange, new System.Drawing.Rectangle(0, 0, Width - 1, Height - 1));
                    e.Graphics.DrawRectangle(Pens.Orange, new System.Drawing.Rectangle(1, 1, Width - 3, Height - 3));
                }
            }
        }

        /// <summary>
        /// Handles moving only, as in GlideCheckbox: while moving, _sizeRef keeps the grab point,
        /// and otherwise it follows the pointer.
        /// </summary>
        private void GlideRadioButton_MouseMove(object sender, MouseEventArgs e)
        {
            if (_move)
            {
                Left += e.X - _sizeRef.X;
                Top += e.Y - _sizeRef.Y;
                return;
            }
            _sizeRef = new System.Drawing.Point(e.X, e.Y);
        }

        /// <summary>
        /// Any press starts a move, since this control has no resize zones.
        /// </summary>
        private void GlideRadioButton_MouseDown(object sender, MouseEventArgs e)
        {
            _move = true;
            Cursor = Cursors.SizeAll;
        }

        private void GlideRadioButton_MouseUp(object sender, MouseEventArgs e)
        {
            _move = false;
            Cursor = Cursors.Default;
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // GlideRadioButton
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Name = "GlideRadioButton";
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.GlideRadioButton_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.GlideRadioButton_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.GlideRadioButton_MouseUp);
            this.GotFocus += new System.EventHandler((object sender, EventArgs e) => { Invalidate(); });
            this.LostFocus += new System.EventHandler((object sender, EventArgs e) => { Invalidate(); });
            this.ResumeLayout(false);
        }

        #region IEmbeddedControl Members
        string IEmbeddedControl.Name
        {
            get { return Name; }
        }
        #endregion
    }

    /// <summary>
    /// Glide window user control
    /// </summary>
    public class GlideWindow : System.Windows.Forms.UserControl, IEmbeddedControl
    {
        /// <summary>
        /// Holds the resize flags and the last pointer position for edge dragging; this control has
        /// no move mode.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private bool _sizeV;
        private bool _sizeH;
        private System.Drawing.Point _sizeRef;
        private ISettings _settings;
        /// <summary>
        /// Control settings.
        /// </summary>
        public ISettings Settings { get { return _settings; } }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// Unlike the other controls, AutoScaleMode is Font with 6 × 13 base dimensions, and a Load
        /// handler applies the default size.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // GlideWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "GlideWindow";
            this.Load += new System.EventHandler(this.GlideWindow_Load);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.GlideWindow_MouseMove);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.GlideWindow_MouseDown);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.GlideWindow_MouseUp);
            this.GotFocus += new System.EventHandler((object sender, EventArgs e) => { Invalidate(); });
            this.LostFocus += new System.EventHandler((object sender, EventArgs e) => { Invalidate(); });
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Creates a new GlideWindow object.
        /// </summary>
        public GlideWindow()
        {
            // The settings object is created before InitializeComponent, so it receives the
            // control before the handlers and name are set.
            _settings = new GlideWindowSettings(this);
            InitializeComponent();
        }

        /// <summary>
        /// Load is raised before the control is first shown. This 320 × 240 size and white
        /// background therefore replace any size set earlier, including one set right after
        /// construction.
        /// </summary>
        private void GlideWindow_Load(object sender, EventArgs e)
        {
            Width = 320;
            Height = 240;
            BackColor = System.Drawing.Color.White;
        }

        /// <summary>
        /// Resizing adds the per-event delta and advances _sizeRef. Hovering picks the cursor from
        /// the same 8-pixel right and bottom zones. With no move branch, _sizeRef is updated on
        /// every event.
        /// </summary>
        private void GlideWindow_MouseMove(object sender, MouseEventArgs e)
        {
            if (_sizeH || _sizeV)
            {
                if(_sizeH)
                    Width += e.X - _sizeRef.X;
                if(_sizeV)
                    Height += e.Y - _sizeRef.Y;
            }
            else
            {
                if (e.X >= Width - 8)
                {
                    if (e.Y >= Height - 8)
                        Cursor = Cursors.SizeNWSE;
                    else
                        Cursor = Cursors.SizeWE;
                }
                else if (e.Y >= Height - 8)
                    Cursor = Cursors.SizeNS;
                else
                    Cursor = Cursors.Default;
            }
            _sizeRef = new System.Drawing.Point(e.X, e.Y);
        }

        /// <summary>
        /// A press outside the right and bottom 8-pixel zones sets no flag, so dragging the
        /// interior does nothing.
        /// </summary>
        private void GlideWindow_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.X >= Width - 8)
            {
                if (e.Y >= Height - 8)
                {
                    _sizeH = true;
                    _sizeV = true;
                }
                else
                {
                    _sizeH = true;
                }
            }
            else if (e.Y >= Height - 8)
            {
                _sizeV = true;
            }
        }

        /// <summary>
        /// Clears both resize flags. The cursor is left as it is until the next hover move picks it
        /// again.
        /// </summary>
        private void GlideWindow_MouseUp(object sender, MouseEventArgs e)
        {
            _sizeH = false;
            _sizeV = false;
        }

        #region IEmbeddedControl Members
        string IEmbeddedControl.Name
        {
            get { return Name; }
        }
        #endregion
    }
}
