/*
 * Exposes a GlidePasswordBox's font, text color, position, name, size, text and horizontal
 * alignment for editing. Every accessor forwards to the box given to the constructor. Category
 * attributes group the properties in a property grid, and nothing is stored here besides that
 * reference.
 */
using System;
using System.ComponentModel;
using System.Drawing;

namespace Calriren.Win.Motif.Glide
{
    /// <summary>
    /// Contains settings for the GlidePasswordBox control
    /// </summary>
    public class GlidePasswordBoxSettings : ISettings
    {
        /// <summary>
        /// Object on which these settings apply
        /// </summary>
        private GlidePasswordBox _obj = null;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="glidePasswordBox">The object to which these settings apply</param>
        public GlidePasswordBoxSettings(GlidePasswordBox glidePasswordBox)
        {
            // No null check is made, and every accessor dereferences this field, so a null box
            // makes each get or set throw.
            _obj = glidePasswordBox;
        }

        [Category("Appearance")]
        public GlideFonts Font
        {
            // Font maps to the box's GFont, a GlideFonts value.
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
        [Category("Layout")]
        public Size Size
        {
            get { return _obj.Size; }
            set { _obj.Size = value; }
        }
        [Category("Appearance")]
        public string Text
        {
            // Text is forwarded as is. Any masking of the shown characters is up to the password
            // box.
            get { return _obj.Text; }
            set
            {
                _obj.Text = value;
            }
        }
        [Category("Appearance")]
        public System.Drawing.StringAlignment TextAlign
        {
            // StringAlignment offers only Near, Center and Far, so those are the only alignments
            // that can be chosen here.
            get { return _obj.TextAlign; }
            set
            {
                _obj.TextAlign = value;
            }
        }
    }
}
