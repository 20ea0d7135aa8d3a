/*
 * Lets a GlideDropdown's font, text color, position, name, option list, size and text be edited
 * through one object whose accessors pass straight to the dropdown. Category attributes group the
 * properties in a property grid. No values are held here beyond the dropdown reference set in the
 * constructor.
 */
using System;
using System.ComponentModel;
using System.Drawing;

namespace Calriren.Win.Motif.Glide
{
    /// <summary>
    /// Contains settings for the GlideDropdown control
    /// </summary>
    public class GlideDropdownSettings : ISettings
    {
        /// <summary>
        /// Object on which these settings apply
        /// </summary>
        private GlideDropdown _obj = null;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="target">Control on which these settings apply</param>
        public GlideDropdownSettings(GlideDropdown target)
        {
            // Stored without a null check. Every accessor dereferences it, so a null dropdown
            // makes each get or set throw.
            _obj = target;
        }

        [Category("Appearance")]
        public GlideFonts Font
        {
            // Font maps to the dropdown's GFont, a GlideFonts value.
            get { return _obj.GFont; }
            set
            {
                _obj.GFont = value;
            }
        }
        [Category("Appearance")]
        public Color FontColor
        {
            get { return _obj.FontColor; }
            set
            {
                _obj.FontColor = value;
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

        [Category("Behavior")]
        public GlideDropdownOption[] Options
        {
            // The array is passed through as it is. This class neither copies nor validates it, so
            // a null or empty array goes straight to the dropdown.
            get { return _obj.Options; }
            set
            {
                _obj.Options = value;
            }
        }

        [Category("Layout")]
        public Size Size
        {
            get { return _obj.Size; }
            set { _obj.Size = value; }
        }

        [Category("Appearance")]
        public string Text
        {
            get { return _obj.Text; }
            set
            {
                _obj.Text = value;
            }
        }
    }
}
