/*
 * Tests make edits to each widget's Settings object through TypeDescriptor, the path a
 * PropertyGrid uses, instead of setting properties directly. They then check that each edit
 * reached the live control, its painting or the file SaveProject writes.
 */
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
            // The property is looked up by name among the settings' descriptors. A misspelled name
            // makes the indexer return null, and the call then throws.
            TypeDescriptor.GetProperties(settings)[property].SetValue(settings, value);
        }

        [Fact]
        public void EditsOfEachKindReachTheLiveControl()
        {
            var button = new GlideButton();
            Set(button.Settings, "Text", "Go");
            // The Font setting takes a GlideFonts value, and the check below expects Droid_16 to
            // give the live control a 16-point Font.
            Set(button.Settings, "Font", GlideFonts.Droid_16);
            Set(button.Settings, "TintColor", Color.Teal);
            // Location is edited as a single Point and must move the control itself.
            Set(button.Settings, "Location", new Point(12, 34));
            Assert.Equal("Go", button.Text);
            Assert.Equal(16, button.Font.Size);
            Assert.Equal(Color.Teal, button.TintColor);
            Assert.Equal(new Point(12, 34), button.Location);

            var dropdown = new GlideDropdown();
            var options = new[] { new GlideDropdownOption { Text = "One", Value = "1" } };
            Set(dropdown.Settings, "Options", options);
            Set(dropdown.Settings, "Text", "Choose");
            // Same requires the control to hold the very array set through its settings, not a
            // copy.
            Assert.Same(options, dropdown.Options);
            Assert.Equal("Choose", dropdown.Text);

            var window = new GlideWindow();
            // The window's settings write through to Name, BackColor and Size, in the same way as
            // a widget's settings.
            Set(window.Settings, "Name", "Home");
            Set(window.Settings, "BackColor", Color.Navy);
            Set(window.Settings, "Size", new Size(480, 272));
            Assert.Equal("Home", window.Name);
            Assert.Equal(Color.Navy, window.BackColor);
            Assert.Equal(new Size(480, 272), window.Size);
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
                // The centre pixel must be exactly the chosen BackColor, so the background is
                // painted only because ShowBackColor was switched on through the settings.
                Assert.Equal(Color.FromArgb(0, 128, 255).ToArgb(), bitmap.GetPixel(block.Width / 2, block.Height / 2).ToArgb());
            }
        }

        [Fact]
        public void RadioButtonValueSetInItsSettingsIsSaved()
        {
            var plugin = new Plugin();
            var window = (GlideWindow)plugin.DefaultWindowControl;
            IEmbeddedControl radio = plugin.ControlByTypeName("RadioButton");
            // The radio is added to the window before saving, because SaveProject writes the
            // widgets the window holds.
            window.Controls.Add((GlideRadioButton)radio);
            Set(radio.Settings, "Value", "north");
            string file = Path.GetTempFileName();
            Assert.True(plugin.SaveProject(file, window));
            // The edit must appear as an attribute in the saved XML text.
            Assert.Contains("Value=\"north\"", File.ReadAllText(file));
        }
    }
}
