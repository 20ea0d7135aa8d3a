/*
 * Wraps one GlideButton and exposes some of its properties, with each getter and setter passing
 * straight through to the button, so editing this object edits the control at once. The Category
 * attributes group these properties under Appearance, Layout and Design when the object is shown
 * in a property grid. No values are stored here. The only state is the button reference given to
 * the constructor.
 */
using System;
using System.ComponentModel;
using System.Drawing;

namespace Calriren.Win.Motif.Glide
{
    /// <summary>
    /// Contains settings for the GlideButton control
    /// </summary>
    public class GlideButtonSettings : ISettings
    {
        /// <summary>
        /// Object on which these settings apply
        /// </summary>
        private GlideButton _obj = null;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="glideButton">The object to which these settings apply</param>
        public GlideButtonSettings(GlideButton glideButton)
        {
            // The button is kept as given, with no null check. Every accessor below dereferences
            // it, so a null target makes each get or set throw.
            _obj = glideButton;
        }

        [Category("Appearance")]
        public Color DisabledFontColor
        {
            get { return _obj.DisabledFontColor; }
            set
            {
                _obj.DisabledFontColor = value;
            }
        }
        [Category("Appearance")]
        public GlideFonts Font
        {
            // Font reads and writes the button's GFont, a GlideFonts value, rather than a property
            // named Font.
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
            get { return _obj.Text; }
            set
            {
                _obj.Text = value;
            }
        }
        [Category("Appearance")]
        public byte TintAmount
        {
            // TintAmount is a byte, so only 0 to 255 can be entered. The value reaches the button
            // unchanged.
            get { return _obj.TintAmount; }
            set
            {
                _obj.TintAmount = value;
            }
        }
        [Category("Appearance")]
        public Color TintColor
        {
            get { return _obj.TintColor; }
            set
            {
                _obj.TintColor = value;
            }
        }
    }
}
