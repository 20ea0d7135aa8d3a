using System.ComponentModel;
using System.Drawing;
using System.IO;
using Xunit;

namespace Calriren.Win.Motif.Glide.Tests
{
    /// <summary>
    /// Edits made to a widget's Settings the way a PropertyGrid makes them.
    /// </summary>
    public class SettingsTests
    {
        private static void Set(ISettings settings, string property, object value)
        {
            TypeDescriptor.GetProperties(settings)[property].SetValue(settings, value);
        }

        [Fact]
        public void TextBlockPaintsBackColorSwitchedOnInItsSettings()
        {
            var block = new GlideTextBlock();
            Set(block.Settings, "ShowBackColor", true);
            Set(block.Settings, "BackColor", Color.FromArgb(0, 128, 255));
            using (var bitmap = new Bitmap(block.Width, block.Height))
            {
                block.DrawToBitmap(bitmap, new Rectangle(0, 0, block.Width, block.Height));
                Assert.Equal(Color.FromArgb(0, 128, 255).ToArgb(), bitmap.GetPixel(block.Width / 2, block.Height / 2).ToArgb());
            }
        }

        [Fact]
        public void RadioButtonValueSetInItsSettingsIsSaved()
        {
            var plugin = new Plugin();
            var window = (GlideWindow)plugin.DefaultWindowControl;
            IEmbeddedControl radio = plugin.ControlByTypeName("RadioButton");
            window.Controls.Add((GlideRadioButton)radio);
            Set(radio.Settings, "Value", "north");
            string file = Path.GetTempFileName();
            Assert.True(plugin.SaveProject(file, window));
            Assert.Contains("Value=\"north\"", File.ReadAllText(file));
        }
    }
}
