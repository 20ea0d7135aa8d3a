/*
 * Exposes a GlideDataGrid's colors, font, row settings, scrollbar options and behavior switches as
 * one editable object, with every accessor forwarding to the grid it was built for. The Category
 * attributes sort the properties into Appearance, Behavior, Layout and Design groups in a property
 * grid. Nothing is cached. Each read returns the grid's current value and each write lands on the
 * grid right away, so any checks or redraws are the grid's own. Size is the one property whose
 * setter forwards only part of what it is given.
 */
using System;
using System.ComponentModel;
using System.Drawing;

namespace Calriren.Win.Motif.Glide
{
    /// <summary>
    /// Contains settings for the GlideDataGrid control
    /// </summary>
    public class GlideDataGridSettings : ISettings
    {
        /// <summary>
        /// Object on which these settings apply
        /// </summary>
        private GlideDataGrid _obj = null; 

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="target">Control on which these settings apply</param>
        public GlideDataGridSettings(GlideDataGrid target)
        {
            // The grid is kept without a null check, and every accessor dereferences it, so a null
            // target makes each get or set throw.
            _obj = target;
        }

        [Category("Behavior")]
        public bool Draggable
        {
            get { return _obj.Draggable; }
            set { _obj.Draggable = value; }
        }

        [Category("Appearance")]
        public GlideFonts Font
        {
            // Font maps to the grid's GFont, a GlideFonts value, not to a property named Font.
            get { return _obj.GFont; }
            set
            {
                _obj.GFont = value;
            }
        }

        [Category("Appearance")]
        public Color GridColor
        {
            get { return _obj.GridColor; }
            set
            {
                _obj.GridColor = value;
            }
        }

        [Category("Appearance")]
        public Color HeadersBackColor
        {
            get { return _obj.HeadersBackColor; }
            set
            {
                _obj.HeadersBackColor = value;
            }
        }
        [Category("Appearance")]
        public Color HeadersFontColor
        {
            get { return _obj.HeadersFontColor; }
            set
            {
                _obj.HeadersFontColor = value;
            }
        }

        [Category("Appearance")]
        public Color ItemsAltBackColor
        {
            get { return _obj.ItemsAltBackColor; }
            set
            {
                _obj.ItemsAltBackColor = value;
            }
        }

        [Category("Appearance")]
        public Color ItemsBackColor
        {
            get { return _obj.ItemsBackColor; }
            set
            {
                _obj.ItemsBackColor = value;
            }
        }

        [Category("Appearance")]
        public Color ItemsFontColor
        {
            get { return _obj.ItemsFontColor; }
            set
            {
                _obj.ItemsFontColor = value;
            }
        }

        [Category("Layout")]
        public Point Location
        {
            get { return _obj.Location; }
            set { _obj.Location = value; }
        }

        [Category("Design")]
        public string Name
        {
            get { return _obj.Name; }
            set { _obj.Name = value; }
        }

        /// <summary>
        /// RowCount is passed on unchecked. Any int, including zero or a negative number, goes
        /// straight to the grid's own setter.
        /// </summary>
        [Category("Appearance")]
        public int RowCount
        {
            get { return _obj.RowCount; }
            set
            {
                _obj.RowCount = value;
            }
        }

        /// <summary>
        /// RowHeight is likewise forwarded without a range check, so validating it is left to the
        /// grid.
        /// </summary>
        [Category("Appearance")]
        public int RowHeight
        {
            get { return _obj.RowHeight; }
            set
            {
                _obj.RowHeight = value;
            }
        }

        [Category("Appearance")]
        public Color SelectedItemBackColor
        {
            get { return _obj.SelectedItemBackColor; }
            set
            {
                _obj.SelectedItemBackColor = value;
            }
        }

        [Category("Appearance")]
        public Color SelectedItemFontColor
        {
            get { return _obj.SelectedItemFontColor; }
            set
            {
                _obj.SelectedItemFontColor = value;
            }
        }

        [Category("Layout")]
        public Size Size
        {
            get { return _obj.Size; }
            // Only the width of an assigned Size is applied and its height is dropped. Setting 300
            // by 500 makes Width 300 and leaves the grid's height as it was, while reading still
            // returns the grid's full current Size.
            set { _obj.Width = value.Width; }
        }

        [Category("Appearance")]
        public Color ScrollbarBackColor
        {
            get { return _obj.ScrollbarBackColor; }
            set { _obj.ScrollbarBackColor = value; }
        }

        [Category("Appearance")]
        public Color ScrollbarScrubberColor
        {
            get { return _obj.ScrollbarScrubberColor; }
            set { _obj.ScrollbarScrubberColor = value; }
        }

        [Category("Appearance")]
        public int ScrollbarWidth
        {
            get { return _obj.ScrollbarWidth; }
            // The scrollbar width is passed through as any int. This class makes no check against
            // the grid's width.
            set { _obj.ScrollbarWidth = value; }
        }

        [Category("Appearance")]
        public bool ShowHeaders
        {
            get { return _obj.ShowHeaders; }
            set
            {
                _obj.ShowHeaders = value;
            }
        }

        [Category("Appearance")]
        public bool ShowScrollbar
        {
            get { return _obj.ShowScrollbar; }
            set { _obj.ShowScrollbar = value; }
        }

        [Category("Behavior")]
        public bool SortableHeaders
        {
            // SortableHeaders and TappableCells only switch flags on the grid. What a header or
            // cell tap then does is decided by the grid.
            get { return _obj.SortableHeaders; }
            set { _obj.SortableHeaders = value; }
        }

        [Category("Behavior")]
        public bool TappableCells
        {
            get { return _obj.TappableCells; }
            set { _obj.TappableCells = value; }
        }
    }
}
