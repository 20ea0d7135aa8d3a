/*
 * Tests drive the Glide Plugin only through IMotifPlugin: its toolbox lists, creating widgets by
 * type name, and round trips through SaveProject and OpenProject. Round-trip tests build a window
 * in code, and SaveAndOpen saves it to a temp file and reads it back into a fresh
 * DefaultWindowControl. Other tests use Write to put hand-made Glide XML into a temp file and
 * check how OpenProject treats malformed or oddly cased input. Open, shared by both kinds, picks
 * the header index from the file's first characters before calling OpenProject, as the designer
 * does.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

// WinForms controls under Mono are created on one thread at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Calriren.Win.Motif.Glide.Tests
{
    /// <summary>
    /// The plug-in as the designer calls it: through IMotifPlugin, its controls and their files.
    /// </summary>
    public class PluginTests
    {
        /// <summary>
        /// xUnit builds a new PluginTests instance for every test, so each fact gets its own Plugin
        /// and no state carries over between tests.
        /// </summary>
        private readonly IMotifPlugin _plugin = new Plugin();

        [Fact]
        public void ToolboxNamesAndImagesAreParallelAndEachNameCreatesItsWidget()
        {
            Assert.Equal("Glide", _plugin.ProjectTypeName);
            // Single() also asserts that there is exactly one accepted header. Open matches this
            // text against the start of each file.
            Assert.Equal("<Glide ", _plugin.AcceptedHeaders.Single().HeaderValue);
            string[] names = _plugin.ControlListNames;
            Bitmap[] images = _plugin.ControlListImages;
            Assert.Equal(11, names.Length);
            Assert.Equal(names.Length, images.Length);
            Assert.All(images, Assert.NotNull);
            foreach (string name in names)
            {
                // Names are passed in upper case, so the lookup must ignore case for every toolbox
                // entry.
                IEmbeddedControl control = _plugin.ControlByTypeName(name.ToUpperInvariant());
                Assert.NotNull(control);
                Assert.NotNull(control.Settings);
                // The widget class is "Glide" followed by the toolbox name, compared without case.
                // For example, "Button" must create a GlideButton.
                Assert.Equal("glide" + name.ToLowerInvariant(), control.GetType().Name.ToLowerInvariant());
            }
            // A name with no widget gives null rather than an exception.
            Assert.Null(_plugin.ControlByTypeName("Calendar"));
            // Each read of DefaultWindowControl must return a new window. SaveAndOpen depends on
            // this to read into an empty window rather than the one it saved.
            Assert.NotSame(_plugin.DefaultWindowControl, _plugin.DefaultWindowControl);
        }

        [Fact]
        public void SavedWindowOpensWithEveryAttributeAndOption()
        {
            var window = (GlideWindow)_plugin.DefaultWindowControl;
            // Names, texts, option values and group names contain &, quotes and angle brackets, so
            // they must come back unchanged through the XML text. Each colour property gets a
            // distinct value, so two swapped attributes would fail the comparison.
            window.Name = "Main & \"Home\"";
            window.Size = new Size(480, 272);
            window.BackColor = Color.FromArgb(10, 20, 30);
            window.Controls.AddRange(new Control[]
            {
                new GlideButton { Name = "ok", Left = 1, Top = 2, Width = 90, Height = 40, Text = "<OK & Go>", GFont = GlideFonts.Droid_16,
                    FontColor = Color.FromArgb(1, 2, 3), DisabledFontColor = Color.FromArgb(4, 5, 6), TintColor = Color.FromArgb(7, 8, 9), TintAmount = 77 },
                new GlideCheckbox { Name = "agree", Left = 3, Top = 4, Width = 33, Height = 34, Checked = true },
                new GlideDataGrid { Name = "grid", Left = 5, Top = 6, Width = 150, GFont = GlideFonts.Droid_8, RowCount = 5, RowHeight = 20,
                    Draggable = false, TappableCells = false, SortableHeaders = false, ShowHeaders = false, ShowScrollbar = false, ScrollbarWidth = 9,
                    HeadersBackColor = Color.FromArgb(11, 0, 0), HeadersFontColor = Color.FromArgb(12, 0, 0), ItemsBackColor = Color.FromArgb(13, 0, 0),
                    ItemsAltBackColor = Color.FromArgb(14, 0, 0), ItemsFontColor = Color.FromArgb(15, 0, 0), SelectedItemBackColor = Color.FromArgb(16, 0, 0),
                    SelectedItemFontColor = Color.FromArgb(17, 0, 0), GridColor = Color.FromArgb(18, 0, 0), ScrollbarBackColor = Color.FromArgb(19, 0, 0),
                    ScrollbarScrubberColor = Color.FromArgb(20, 0, 0) },
                new GlideDropdown { Name = "city", Left = 7, Top = 8, Width = 120, Height = 36, Text = "Pick", GFont = GlideFonts.Droid_9,
                    FontColor = Color.FromArgb(0, 21, 0), Options = new[] { new GlideDropdownOption { Text = "Oslo & <Akershus>", Value = "<1>" },
                    new GlideDropdownOption { Text = "Bergen", Value = "2" } } },
                new GlideImage { Name = "logo", Left = 9, Top = 10, Width = 64, Height = 48 },
                new GlidePasswordBox { Name = "pin", Left = 11, Top = 12, Width = 70, Height = 30, GFont = GlideFonts.Droid_10,
                    FontColor = Color.FromArgb(0, 22, 0), TextAlign = StringAlignment.Center, Text = "secret" },
                new GlideProgressBar { Name = "load", Left = 13, Top = 14, Width = 100, Height = 20, Direction = GlideDirections.Left, MaxValue = 50, Value = 30 },
                new GlideRadioButton { Name = "red", Left = 15, Top = 16, Width = 30, Height = 31, Value = "r&g", Checked = true, GroupName = "<colours>",
                    ShowBackground = false, Color = Color.FromArgb(0, 0, 23), OutlineColor = Color.FromArgb(0, 0, 24),
                    SelectedColor = Color.FromArgb(0, 0, 25), SelectedOutlineColor = Color.FromArgb(0, 0, 26) },
                new GlideSlider { Name = "volume", Left = 17, Top = 18, Width = 210, Height = 40, Direction = GlideOrientations.Vertical,
                    SnapInterval = 5, TickInterval = 20, TickColor = Color.FromArgb(27, 27, 0), KnobSize = 12, Maximum = 300, Minimum = 150, Value = 200 },
                new GlideTextBlock { Name = "title", Left = 19, Top = 20, Width = 110, Height = 25, GFont = GlideFonts.Droid_20,
                    FontColor = Color.FromArgb(28, 0, 28), TextAlign = StringAlignment.Far, TextVerticalAlign = StringAlignment.Center,
                    BackColor = Color.FromArgb(29, 0, 29), ShowBackColor = true, Text = "Hello" },
                new GlideTextBox { Name = "user", Left = 21, Top = 22, Width = 95, Height = 33, GFont = GlideFonts.Droid_24,
                    FontColor = Color.FromArgb(30, 0, 30), TextAlign = StringAlignment.Center, Text = "guest" },
            });

            // The saved window keeps its widgets; the opened window is a separate instance filled
            // only from the file.
            var opened = (GlideWindow)SaveAndOpen(window);

            Assert.Equal(window.Name, opened.Name);
            Assert.Equal(window.Size, opened.Size);
            // Colours are compared by ToArgb because Color equality also compares the colour's
            // name and kind, which can differ between a FromArgb value and one read back with the
            // same ARGB.
            Assert.Equal(window.BackColor.ToArgb(), opened.BackColor.ToArgb());
            Assert.Equal(window.Controls.Count, opened.Controls.Count);
            for (int i = 0; i < window.Controls.Count; i++)
            {
                // Pairing by index relies on save and open keeping the order in which the widgets
                // were added.
                Control saved = window.Controls[i], loaded = opened.Controls[i];
                Assert.Equal(saved.GetType(), loaded.GetType());
                Assert.Equal(saved.Name, loaded.Name);
                Assert.Equal(saved.Bounds, loaded.Bounds);
                Assert.Equal(saved.Text, loaded.Text);
                // DeclaredOnly limits the loop to properties declared on the widget class itself.
                // The inherited Control properties that matter are Name, Bounds and Text, which
                // are checked just above.
                foreach (PropertyInfo p in saved.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
                {
                    object expected = p.GetValue(saved), actual = p.GetValue(loaded);
                    // Settings is skipped. Options, an array of option objects, is checked by
                    // content after the loop.
                    if (expected is Color)
                        Assert.Equal(((Color)expected).ToArgb(), ((Color)actual).ToArgb());
                    else if (p.Name != "Settings" && p.Name != "Options")
                        Assert.Equal(expected, actual);
                }
            }
            // Index 3 is the GlideDropdown, the fourth control in the AddRange list.
            var options = ((GlideDropdown)opened.Controls[3]).Options;
            // Joining each option as Text=Value checks order, texts and values in one comparison.
            // For example, the first option must read "Oslo & <Akershus>=<1>".
            Assert.Equal(new[] { "Oslo & <Akershus>=<1>", "Bergen=2" }, options.Select(o => o.Text + "=" + o.Value));
        }

        [Fact]
        public void MalformedNumberThrowsOutOfOpenAndAddsNoWidget()
        {
            var window = (GlideWindow)_plugin.DefaultWindowControl;
            // Width="abc" is the only bad attribute; every other value in the Button element is
            // well formed.
            string file = Write("<Glide Version=\"1.0.4\"><Window Name=\"w\" Width=\"320\" Height=\"240\" BackColor=\"FFFFFF\">"
                + "<Button Name=\"b\" X=\"0\" Y=\"0\" Width=\"abc\" Height=\"32\" Text=\"\" Font=\"4\" FontColor=\"000000\""
                + " DisabledFontColor=\"000000\" TintColor=\"000000\" TintAmount=\"0\"/></Window></Glide>");
            // The parse error must come out of OpenProject as a FormatException, rather than being
            // caught and reported as false.
            Assert.Throws<FormatException>(() => Open(file, window));
            // The empty window shows that the bad button was never added to it, not even part-way.
            Assert.Empty(window.Controls);
        }

        [Fact]
        public void ElementNamesMatchInAnyCaseAndDirectionsOnlyInExactCase()
        {
            // The element names use three different cases (WINDOW, progressbar, SLIDER), and every
            // one must still be read.
            var window = (GlideWindow)Open(Write("<Glide Version=\"1.0.4\"><WINDOW Name=\"w\" Width=\"320\" Height=\"240\" BackColor=\"FFFFFF\">"
                + "<progressbar Name=\"p\" X=\"0\" Y=\"0\" Width=\"80\" Height=\"16\" Direction=\"right\" MaxValue=\"100\" Value=\"5\"/>"
                + "<SLIDER Name=\"s\" X=\"0\" Y=\"0\" Width=\"200\" Height=\"30\" Direction=\"Horizontal\" SnapInterval=\"1\" TickInterval=\"1\""
                + " TickColor=\"000000\" KnobSize=\"1\" Minimum=\"1\" Maximum=\"9\" Value=\"5\"/></WINDOW></Glide>"), _plugin.DefaultWindowControl);
            // A Width of 320 shows that the upper-case WINDOW element's attributes were applied to
            // the window.
            Assert.Equal(320, window.Width);
            // The lower-case "right" does not match a direction name in exact case, and the bar is
            // expected to end up with Left.
            Assert.Equal(GlideDirections.Left, ((GlideProgressBar)window.Controls[0]).Direction);
            Assert.Equal(GlideOrientations.Vertical, ((GlideSlider)window.Controls[1]).Direction);
        }

        [Fact]
        public void OptionAfterAnotherWidgetThrows()
        {
            // The Option element follows an Image rather than a Dropdown.
            string file = Write("<Glide Version=\"1.0.4\"><Window Name=\"w\" Width=\"320\" Height=\"240\" BackColor=\"FFFFFF\">"
                + "<Image Name=\"i\" X=\"0\" Y=\"0\" Width=\"32\" Height=\"32\" /><Option Value=\"1\">One</Option></Window></Glide>");
            // The test expects that Option to fail with an InvalidCastException out of
            // OpenProject.
            Assert.Throws<InvalidCastException>(() => Open(file, _plugin.DefaultWindowControl));
        }

        [Fact]
        public void EveryFontSurvivesSaveAndOpen()
        {
            var window = (GlideWindow)_plugin.DefaultWindowControl;
            // One TextBlock is added per GlideFonts value, in enum order, so the array comparison
            // checks both each font and the order.
            var fonts = (GlideFonts[])Enum.GetValues(typeof(GlideFonts));
            foreach (GlideFonts font in fonts)
                window.Controls.Add(new GlideTextBlock { GFont = font });
            var opened = (GlideWindow)SaveAndOpen(window);
            Assert.Equal(fonts, opened.Controls.Cast<GlideTextBlock>().Select(t => t.GFont).ToArray());
        }

        private static string Write(string glide)
        {
            // GetTempFileName creates an empty file with a unique name. WriteAllText then replaces
            // its contents, and the file is left in place.
            string file = Path.GetTempFileName();
            File.WriteAllText(file, glide);
            return file;
        }

        /// <summary>
        /// Saves the window, then opens the file into a new window as the designer does.
        /// </summary>
        private IEmbeddedControl SaveAndOpen(IEmbeddedControl window)
        {
            string file = Path.GetTempFileName();
            // SaveProject reports success as a bool, and the test requires true.
            Assert.True(_plugin.SaveProject(file, window));
            // Reading into a new DefaultWindowControl keeps the loaded widgets apart from the
            // saved ones they are compared with.
            return Open(file, _plugin.DefaultWindowControl);
        }

        /// <summary>
        /// Opens a file into the window, passing the index of the header that the file starts with.
        /// </summary>
        private IEmbeddedControl Open(string file, IEmbeddedControl window)
        {
            string text = File.ReadAllText(file);
            // FindIndex gives the position of the first header that starts the text. For example,
            // a file beginning "<Glide " gives 0, the only header.
            int header = Array.FindIndex(_plugin.AcceptedHeaders, h => text.StartsWith((string)h.HeaderValue));
            // OpenProject must return true here; the failure cases are tested by the exceptions it
            // throws.
            Assert.True(_plugin.OpenProject(file, header, window));
            return window;
        }
    }
}
