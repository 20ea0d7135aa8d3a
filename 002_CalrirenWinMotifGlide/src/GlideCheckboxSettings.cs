using System;
using System.ComponentModel;
using System.Drawing;

namespace Calriren.Win.Motif.Glide
{
    /// <summary>
    /// Contains settings for the GlideCheckbox control
    /// </summary>
    public class GlideCheckboxSettings : ISettings
    {
        /// <summary>
        /// Object on which these settings apply
        /// </summary>
        private GlideCheckbox _obj = null;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="glideCheckbox">The object to which these settings apply</param>
        public GlideCheckboxSettings(GlideCheckbox glideCheckbox)
        {
            // Holds a reference to the live control; edits made through these settings take effect
            // on it at once.
            _obj = glideCheckbox;
        }

        [Category("Appearance")]
        public bool Checked
        {
            get { return _obj.Checked; }
            set
            {
                _obj.Checked = value;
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
        /// Size has no setter, so a property grid shows it as read-only.
        /// </summary>
        [Category("Layout")]
        public Size Size
        {
            get { return _obj.Size; }
        }
    }
}
