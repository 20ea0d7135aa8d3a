/*
 * Exposes a GlideWindow's background color, size and name for editing, with each accessor reading
 * or writing the window held in _gw. Unlike the other settings classes here, Size is grouped under
 * Appearance rather than Layout.
 */
using System.ComponentModel;
using System.Drawing;

namespace Calriren.Win.Motif.Glide
{
    public class GlideWindowSettings : ISettings
    {
        private GlideWindow _gw;

        public GlideWindowSettings(GlideWindow glideWindow)
        {
            // Kept without a null check. Each accessor dereferences it.
            _gw = glideWindow;
        }

        [Category("Appearance")]
        public Color BackColor
        {
            get { return _gw.BackColor; }
            set
            {
                _gw.BackColor = value;
            }
        }
        [Category("Appearance")]
        public Size Size
        {
            get { return _gw.Size; }
            set
            {
                _gw.Size = value;
            }
        }
        [Category("Design")]
        public string Name
        {
            get { return _gw.Name; }
            set
            {
                _gw.Name = value;
            }
        }
    }
}
