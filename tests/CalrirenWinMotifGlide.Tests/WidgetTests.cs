/*
 * Tests exercise the widgets directly, outside any designer. Drag raises real mouse events through
 * Control's protected handlers so that each widget's own move and resize code runs. Draw renders a
 * control to a bitmap so pixels can be checked. The remaining tests cover how values are clamped
 * and how DroidSans fonts are shared.
 */
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Calriren.Win.Motif.Glide.Tests
{
    /// <summary>
    /// The widgets on the design surface: mouse moves and resizes, previews and value rules.
    /// </summary>
    public class WidgetTests
    {
        /// <summary>
        /// Raises real mouse events, so the handlers wired in InitializeComponent run: a move to
        /// the press point, the press, one move by (dx, dy), and the release.
        /// </summary>
        private static void Drag(Control control, int x, int y, int dx, int dy)
        {
            // All coordinates are client coordinates relative to the control's top-left corner, as
            // MouseEventArgs uses them.
            Raise(control, "OnMouseMove", x, y);
            Raise(control, "OnMouseDown", x, y);
            Raise(control, "OnMouseMove", x + dx, y + dy);
            Raise(control, "OnMouseUp", x + dx, y + dy);
        }

        private static void Raise(Control control, string method, int x, int y)
        {
            // OnMouseMove, OnMouseDown and OnMouseUp are protected on Control, so they are found
            // with NonPublic | Instance. Invoking them raises the matching events, each with the
            // left button, one click and no wheel delta.
            typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(control, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, y, 0) });
        }

        private static Bitmap Draw(Control control)
        {
            // The caller owns the bitmap; the tests dispose it with using.
            var bitmap = new Bitmap(control.Width, control.Height);
            control.DrawToBitmap(bitmap, new Rectangle(0, 0, control.Width, control.Height));
            return bitmap;
        }

        [Theory]
        [InlineData("Button")]
        [InlineData("Dropdown")]
        [InlineData("Image")]
        [InlineData("PasswordBox")]
        [InlineData("ProgressBar")]
        [InlineData("Slider")]
        [InlineData("TextBlock")]
        [InlineData("TextBox")]
        public void EdgeStripsResizeAndElsewhereMoves(string typeName)
        {
            var control = (Control)new Plugin().ControlByTypeName(typeName);
            control.Bounds = new Rectangle(50, 40, 100, 60);
            // A press at x=93 lies 7 px inside the right edge of the 100-wide control, so dx=10
            // widens it to 110 and dy is ignored.
            Drag(control, 93, 10, 10, 4);
            Assert.Equal(new Rectangle(50, 40, 110, 60), control.Bounds);
            // A press at y=53 lies 7 px above the bottom of the 60-high control, so dy=6 makes the
            // height 66 and dx is ignored.
            Drag(control, 10, 53, 4, 6);
            Assert.Equal(new Rectangle(50, 40, 110, 66), control.Bounds);
            // A press at (105,60) is near both the right edge (110 wide) and the bottom edge (66
            // high), so both sizes grow, to 115 by 73.
            Drag(control, 105, 60, 5, 7);
            Assert.Equal(new Rectangle(50, 40, 115, 73), control.Bounds);
            // A press at (20,20) is away from the edges, so the control moves by (5,7) to (55,47)
            // and keeps its size.
            Drag(control, 20, 20, 5, 7);
            Assert.Equal(new Rectangle(55, 47, 115, 73), control.Bounds);
        }

        [Fact]
        public void CheckboxOnlyMovesAndWindowOnlyResizes()
        {
            var checkbox = new GlideCheckbox { Left = 10, Top = 10 };
            Drag(checkbox, 30, 30, 5, 6);
            // Pressed 2 px from the corner of its 32-by-32 size, the checkbox still moves by (5,6)
            // and keeps its size.
            Assert.Equal(new Rectangle(15, 16, 32, 32), checkbox.Bounds);

            var window = (Control)new Plugin().DefaultWindowControl;
            window.Size = new Size(320, 240);
            // A press inside the window does not move it; it stays at (0,0).
            Drag(window, 100, 100, 10, 10);
            Assert.Equal(new Rectangle(0, 0, 320, 240), window.Bounds);
            // x=315 is 5 px from the right edge of the 320-wide window, so the width becomes 330.
            // y=100 is far from the bottom, so the height is unchanged.
            Drag(window, 315, 100, 10, 10);
            Assert.Equal(new Rectangle(0, 0, 330, 240), window.Bounds);
            // (325,235) is near both edges of the 330-by-240 window, so it grows to 335 by 245.
            Drag(window, 325, 235, 5, 5);
            Assert.Equal(new Rectangle(0, 0, 335, 245), window.Bounds);
        }

        [Fact]
        public void ProgressBarFillFollowsValueAndDirection()
        {
            var bar = new GlideProgressBar { Width = 102, Height = 20, Value = 30 };
            using (Bitmap bitmap = Draw(bar))
            {
                // Before the direction is changed, the fill starts at the left: its edge falls
                // between x=30 and x=31 for a Value of 30.
                Assert.Equal(Color.Blue.ToArgb(), bitmap.GetPixel(30, 10).ToArgb());
                Assert.Equal(Color.White.ToArgb(), bitmap.GetPixel(31, 10).ToArgb());
            }
            bar.Direction = GlideDirections.Left;
            using (Bitmap bitmap = Draw(bar))
            {
                // After the change to Left, the edge falls between x=70 and x=71, so the fill now
                // runs from the right.
                Assert.Equal(Color.White.ToArgb(), bitmap.GetPixel(70, 10).ToArgb());
                Assert.Equal(Color.Blue.ToArgb(), bitmap.GetPixel(71, 10).ToArgb());
            }
        }

        [Fact]
        public void RadioButtonFillAndCheckboxRepaintShowCheckedState()
        {
            var radio = new GlideRadioButton();
            using (Bitmap bitmap = Draw(radio))
                Assert.Equal(radio.Color.ToArgb(), bitmap.GetPixel(15, 15).ToArgb());
            radio.Checked = true;
            using (Bitmap bitmap = Draw(radio))
                Assert.Equal(radio.SelectedColor.ToArgb(), bitmap.GetPixel(15, 15).ToArgb());

            var checkbox = new GlideCheckbox();
            // CreateControl gives the checkbox a handle. Without one, Invalidate raises no
            // Invalidated event and the check would fail.
            checkbox.CreateControl();
            bool repainted = false;
            checkbox.Invalidated += (sender, e) => repainted = true;
            checkbox.Checked = true;
            Assert.True(repainted);
        }

        [Fact]
        public void DataGridPaintsHeaderThenAlternatingRows()
        {
            var grid = new GlideDataGrid { RowCount = 4, RowHeight = 20 };
            using (Bitmap bitmap = Draw(grid))
            {
                // With RowHeight 20, y=10 is the header, y=30 row one, y=50 row two and y=70 row
                // three. The first row after the header uses ItemsAltBackColor.
                Assert.Equal(grid.HeadersBackColor.ToArgb(), bitmap.GetPixel(10, 10).ToArgb());
                Assert.Equal(grid.ItemsAltBackColor.ToArgb(), bitmap.GetPixel(10, 30).ToArgb());
                Assert.Equal(grid.ItemsBackColor.ToArgb(), bitmap.GetPixel(10, 50).ToArgb());
                Assert.Equal(grid.ItemsAltBackColor.ToArgb(), bitmap.GetPixel(10, 70).ToArgb());
                // A column 2 px from the right edge shows the scrollbar background.
                Assert.Equal(grid.ScrollbarBackColor.ToArgb(), bitmap.GetPixel(grid.Width - 2, 50).ToArgb());
            }
        }

        [Fact]
        public void ImageAndSliderShowPlaceholdersAndFocusFrame()
        {
            var image = new GlideImage();
            var slider = new GlideSlider();
            using (Bitmap bitmap = Draw(image))
                Assert.Equal(Color.LightGray.ToArgb(), bitmap.GetPixel(16, 16).ToArgb());
            using (Bitmap bitmap = Draw(slider))
            {
                Assert.Equal(Color.Red.ToArgb(), bitmap.GetPixel(0, 0).ToArgb());
                // The slider shows a red frame, checked at its first and last pixels.
                Assert.Equal(Color.Red.ToArgb(), bitmap.GetPixel(slider.Width - 1, slider.Height - 1).ToArgb());
            }

            using (var form = new Form())
            {
                form.Controls.Add(image);
                // The form is shown so the image has a visible, created parent; otherwise Focus
                // would return false.
                form.Show();
                Assert.True(image.Focus());
                using (Bitmap bitmap = Draw(image))
                {
                    // With focus, a 2-px orange frame is painted at x=0 and x=1, and the
                    // placeholder continues from x=2.
                    Assert.Equal(Color.Orange.ToArgb(), bitmap.GetPixel(0, 16).ToArgb());
                    Assert.Equal(Color.Orange.ToArgb(), bitmap.GetPixel(1, 16).ToArgb());
                    Assert.Equal(Color.LightGray.ToArgb(), bitmap.GetPixel(2, 16).ToArgb());
                }
            }
        }

        [Fact]
        public void ProgressBarValueStaysWithinMaxValue()
        {
            var bar = new GlideProgressBar { Value = 150 };
            // A Value of 150 is clamped to the MaxValue, which must be 100 at this point.
            Assert.Equal(100, bar.Value);
            bar.MaxValue = 0;
            // A MaxValue of 0 is refused, and 100 stays.
            Assert.Equal(100, bar.MaxValue);
            bar.MaxValue = 40;
            // Lowering MaxValue to 40 pulls the stored Value of 100 down to 40.
            Assert.Equal(40, bar.Value);
        }

        [Fact]
        public void SliderValueStaysWithinMinimumAndMaximumThatKeepApart()
        {
            var slider = new GlideSlider { Minimum = 20, Maximum = 80 };
            slider.Value = 90;
            // Value is clamped into [20,80]: 90 becomes 80 and 10 becomes 20.
            Assert.Equal(80, slider.Value);
            slider.Value = 10;
            Assert.Equal(20, slider.Value);
            slider.Maximum = -5;
            // A Maximum of -5 leaves 80, while 15 becomes 21, one above the Minimum of 20.
            Assert.Equal(80, slider.Maximum);
            slider.Maximum = 15;
            Assert.Equal(21, slider.Maximum);
            slider.Minimum = 30;
            // A Minimum of 30 is above the Maximum of 21 and is refused, while 0 is taken.
            Assert.Equal(20, slider.Minimum);
            slider.Minimum = 0;
            Assert.Equal(0, slider.Minimum);
        }

        [Fact]
        public void DroidSansSharesOneFontPerSizeAndTheRestShareThe24Slot()
        {
            foreach (int size in new[] { 8, 9, 10, 11, 12, 14, 16, 18, 20 })
            {
                // Same requires one cached Font instance per size, and its Size must equal the
                // requested size.
                Assert.Same(GlideFont.DroidSans(size), GlideFont.DroidSans(size));
                Assert.Equal(size, GlideFont.DroidSans(size).Size);
            }
            // Sizes 13 and 30 both return the same instance as 24.
            Assert.Same(GlideFont.DroidSans(13), GlideFont.DroidSans(24));
            Assert.Same(GlideFont.DroidSans(30), GlideFont.DroidSans(24));
        }
    }
}
