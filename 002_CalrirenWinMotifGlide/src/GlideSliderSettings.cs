/*
 * Exposes a GlideSlider's direction, range, value, intervals, knob size, tick color, name and
 * position for editing, each accessor forwarding to the slider given to the constructor. Maximum,
 * Minimum and Value pass through the slider's own setters, so a value written here may be clamped
 * or ignored, and reading it back shows what the slider kept. Size has only a getter. Category
 * attributes group the properties in a property grid.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms.Design;
using System.Drawing;

namespace Calriren.Win.Motif.Glide
{
    /// <summary>
    /// Contains settings for the GlideSlider control
    /// </summary>
    public class GlideSliderSettings : ISettings
    {
        /// <summary>
        /// Object on which these settings apply
        /// </summary>
        private GlideSlider _obj = null;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="glideSlider">The object to which these settings apply</param>
        public GlideSliderSettings(GlideSlider glideSlider)
        {
            // No null check is made, and every accessor dereferences this field, so a null slider
            // makes each get or set throw.
            _obj = glideSlider;
        }

        [Category("Behavior")]
        public GlideOrientations Direction
        {
            get { return _obj.Direction; }
            set
            {
                _obj.Direction = value;
            }
        }
        [Category("Layout")]
        public Point Location
        {
            get { return _obj.Location; }
            set { _obj.Location = value; }
        }
        [Category("Behavior")]
        public int Maximum
        {
            get { return _obj.Maximum; }
            set
            {
                // The slider may adjust what is written. With Minimum 50, writing 30 leaves
                // Maximum at 51, and writing 0 or a negative number changes nothing.
                _obj.Maximum = value;
            }
        }
        /// <summary>
        /// GlideSlider.Minimum ignores negative values and keeps the minimum below the
        /// maximum.
        /// </summary>
        [Category("Behavior")]
        public int Minimum
        {
            get { return _obj.Minimum; }
            set
            {
                // With Maximum 100, writing 150 leaves Minimum at 99 and raises Value to 99 if it
                // was lower.
                _obj.Minimum = value;
            }
        }
        [Category("Design")]
        public string Name
        {
            get { return _obj.Name; }
            set { _obj.Name = value; }
        }
        [Category("Layout")]
        public Size Size
        {
            // Getter only, so a property grid shows Size as read-only.
            get { return _obj.Size; }
        }
        [Category("Behavior")]
        public int Value
        {
            get { return _obj.Value; }
            set
            {
                // Clamped by the slider. With a range of 0 to 100, writing 120 stores 100.
                _obj.Value = value;
            }
        }
        [Category("Appearance")]
        public int SnapInterval
        {
            get { return _obj.SnapInterval; }
            // SnapInterval, TickInterval and KnobSize reach the slider unchecked. The slider
            // stores them and repaints.
            set { _obj.SnapInterval = value; }
        }

        [Category("Appearance")]
        public int TickInterval
        {
            get { return _obj.TickInterval; }
            set
            {
                _obj.TickInterval = value;
            }
        }
        [Category("Appearance")]
        public int KnobSize
        {
            get { return _obj.KnobSize; }
            set
            {
                _obj.KnobSize = value;
            }
        }
        [Category("Appearance")]
        public Color TickColor
        {
            get { return _obj.TickColor; }
            set
            {
                _obj.TickColor = value;
            }
        }
    }
}
