/*
 * Exposes a GlideTextBlock's background color and its on/off switch, font, text color, position,
 * name, size, text and both alignments as one editable object. Every get and set forwards to the
 * text block passed to the constructor, so changes apply to the control at once. Category
 * attributes group the properties under Appearance, Layout and Design in a property grid. Nothing
 * is stored here but that reference.
 */
using System;
using System.ComponentModel;
using System.Drawing;

namespace Calriren.Win.Motif.Glide
{
    /// <summary>
    /// Contains settings for the GlideTextBlock control
    /// </summary>
    public class GlideTextBlockSettings : ISettings
    {
        /// <summary>
        /// Object on which these settings apply
        /// </summary>
        private GlideTextBlock _obj = null;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="glideTextBlock">The object to which these settings apply</param>
        public GlideTextBlockSettings(GlideTextBlock glideTextBlock)
        {
            // Stored without a null check, and every accessor dereferences it, so a null text
            // block makes each get or set throw.
            _obj = glideTextBlock;
        }

        [Category("Appearance")]
        public Color BackColor
        {
            get { return _obj.BackColor; }
            set
            {
                // The color is stored even while ShowBackColor is false, so it takes effect once
                // that switch is turned on.
                _obj.BackColor = value;
            }
        }

        /// <summary>
        /// BackColor is painted only while this is true.
        /// </summary>
        [Category("Appearance")]
        public bool ShowBackColor
        {
            get { return _obj.ShowBackColor; }
            set
            {
                _obj.ShowBackColor = value;
            }
        }

        [Category("Appearance")]
        public GlideFonts Font
        {
            // Font maps to the text block's GFont, a GlideFonts value.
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
                // Text is forwarded as any string, including null or empty.
                _obj.Text = value;
            }
        }
        [Category("Appearance")]
        public System.Drawing.StringAlignment TextAlign
        {
            // TextAlign and TextVerticalAlign both take StringAlignment values Near, Center or
            // Far. They are set independently, and the text block applies them.
            get { return _obj.TextAlign; }
            set
            {
                _obj.TextAlign = value;
            }
        }

        [Category("Appearance")]
        public System.Drawing.StringAlignment TextVerticalAlign
        {
            get { return _obj.TextVerticalAlign; }
            set
            {
                _obj.TextVerticalAlign = value;
            }
        }
    }
}
