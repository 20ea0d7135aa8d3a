/*
 * Exposes a GlideTextBox's font, text color, position, name, size, text and horizontal alignment,
 * forwarding each get and set to the box supplied to the constructor. Category attributes group
 * the properties in a property grid. No value is held here except that box reference, so every
 * read reflects the box's current state.
 */
using System;
using System.ComponentModel;
using System.Drawing;

namespace Calriren.Win.Motif.Glide
{
    /// <summary>
    /// Contains settings for the GlideTextBox control
    /// </summary>
    public class GlideTextBoxSettings : ISettings
    {
        /// <summary>
        /// Object on which these settings apply
        /// </summary>
        private GlideTextBox _obj = null;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="glideTextBox">The object to which these settings apply</param>
        public GlideTextBoxSettings(GlideTextBox glideTextBox)
        {
            // Stored without a null check, and every accessor dereferences it, so a null box makes
            // each get or set throw.
            _obj = glideTextBox;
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
            set
            {
                _obj.Location = value;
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
            get { return _obj.Size; }
            set
            {
                _obj.Size = value;
            }
        }
        [Category("Appearance")]
        public string Text
        {
            get { return _obj.Text; }
            set
            {
                // Text is passed through unchanged in both directions.
                _obj.Text = value;
            }
        }
        [Category("Appearance")]
        public System.Drawing.StringAlignment TextAlign
        {
            // Only Near, Center and Far can be chosen, the three StringAlignment values.
            get { return _obj.TextAlign; }
            set
            {
                _obj.TextAlign = value;
            }
        }
    }
}
