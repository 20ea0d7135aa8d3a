/*
 * Exposes a GlideProgressBar's direction, position, maximum, name, size and current value, with
 * each accessor forwarding to the bar passed to the constructor. Size has a getter only, so it can
 * be read but not changed through this object. Category attributes group the properties in a
 * property grid.
 */
using System;
using System.ComponentModel;
using System.Drawing;

namespace Calriren.Win.Motif.Glide
{
    /// <summary>
    /// Contains settings for the GlideProgressBar control
    /// </summary>
    public class GlideProgressBarSettings : ISettings
    {
        /// <summary>
        /// Object on which these settings apply
        /// </summary>
        private GlideProgressBar _obj = null;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="glideProgressBar">The object to which these settings apply</param>
        public GlideProgressBarSettings(GlideProgressBar glideProgressBar)
        { _obj = glideProgressBar; }
        
        [Category("Behavior")]
        public GlideDirections Direction
        {
            get { return _obj.Direction; }
            // Direction takes a GlideDirections value and hands it to the bar unchanged.
            set { _obj.Direction = value; }
        }

        [Category("Layout")]
        public Point Location
        {
            get { return _obj.Location; }
            set { _obj.Location = value; }
        }

        [Category("Behavior")]
        public int MaxValue
        {
            // MaxValue and Value are forwarded separately and unchecked. Any rule between them,
            // such as keeping Value within MaxValue, is enforced only if the bar itself does so.
            get { return _obj.MaxValue; }
            set { _obj.MaxValue = value; }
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
            // There is no setter, so a property grid shows Size as read-only.
            get { return _obj.Size; }
        }

        [Category("Behavior")]
        public int Value
        {
            get { return _obj.Value; }
            set { _obj.Value = value; }
        }
    }
}
