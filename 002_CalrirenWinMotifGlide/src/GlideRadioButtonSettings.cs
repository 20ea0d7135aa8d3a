/*
 * Exposes a GlideRadioButton's checked state, colors, group name, value, name, position and
 * background switch, forwarding each get and set to the button given to the constructor. Size has
 * only a getter, so it cannot be changed here. Category attributes split the properties into
 * Appearance, Behavior, Layout and Design in a property grid. Nothing is cached, so reading after
 * a write shows whatever the button kept.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms.Design;
using System.Drawing;

namespace Calriren.Win.Motif.Glide
{
    /// <summary>
    /// Contains settings for the GlideRadioButton control
    /// </summary>
    public class GlideRadioButtonSettings : ISettings
    {
        /// <summary>
        /// Object on which these settings apply
        /// </summary>
        private GlideRadioButton _obj = null;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="glideRadioButton">The object to which these settings apply</param>
        public GlideRadioButtonSettings(GlideRadioButton glideRadioButton)
        {
            // Stored without a null check, and every accessor dereferences it, so a null button
            // makes each get or set throw.
            _obj = glideRadioButton;
        }

        [Category("Appearance")]
        public bool Checked
        {
            get { return _obj.Checked; }
            set
            {
                // Only this button's Checked is set. Any effect on other buttons sharing its
                // GroupName happens inside the button, not here.
                _obj.Checked = value;
            }
        }
        [Category("Appearance")]
        public Color Color
        {
            get { return _obj.Color; }
            set
            {
                _obj.Color = value;
            }
        }
        [Category("Layout")]
        public Point Location
        {
            get { return _obj.Location; }
            set { _obj.Location = value; }
        }
        [Category("Behavior")]
        public string GroupName
        {
            get { return _obj.GroupName; }
            set { 
                // GroupName is forwarded as any string, including null or empty.
                _obj.GroupName = value;
            }
        }
        [Category("Behavior")]
        public string Value
        {
            // Value is a string passed through unchanged in both directions.
            get { return _obj.Value; }
            set { _obj.Value = value; }
        }
        [Category("Design")]
        public string Name
        {
            get { return _obj.Name; }
            set { _obj.Name = value; }
        }
        [Category("Appearance")]
        public Color OutlineColor
        {
            get { return _obj.OutlineColor; }
            set
            {
                // OutlineColor, SelectedColor and SelectedOutlineColor are three separate colors.
                // Each is forwarded on its own with no link between them in this class.
                _obj.OutlineColor = value;
            }
        }

        [Category("Appearance")]
        public Color SelectedColor
        {
            get { return _obj.SelectedColor; }
            set
            {
                _obj.SelectedColor = value;
            }
        }

        [Category("Appearance")]
        public Color SelectedOutlineColor
        {
            get { return _obj.SelectedOutlineColor; }
            set
            {
                _obj.SelectedOutlineColor = value;
            }
        }

        [Category("Appearance")]
        public bool ShowBackground
        {
            get { return _obj.ShowBackground; }
            set
            {
                // ShowBackground is a plain flag handed to the button.
                _obj.ShowBackground = value;
            }
        }

        [Category("Layout")]
        public Size Size
        {
            // Getter only, so a property grid shows Size as read-only.
            get { return _obj.Size; }
        }
    }
}
