/*
 * Connects the Glide window designer to the Motif host. It names the project type, lists the
 * eleven control kinds with their icons, creates controls by name, and writes or reads a design as
 * XML built by hand. SaveProject walks the window's Controls in order and adds one element per
 * control through a Save method. Each Save method escapes text and turns colors, fonts and
 * alignments into strings with the converter helpers. OpenProject streams the file with XmlReader
 * and sends each start element to a Load method, which parses the same attributes back and appends
 * a new control to the given window. The Save and Load methods for a control kind must agree on
 * attribute names and value formats, so changing one means changing the other.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using Calriren.Win.Motif;

namespace Calriren.Win.Motif.Glide
{
    public class Plugin : IMotifPlugin
    {
        #region IMotifPlugin interface

        /// <summary>
        /// The header text is the start of the root element that SaveProject writes, so files made
        /// by this plugin begin with it. A new array is built on each get.
        /// </summary>
        public FileHeader[] AcceptedHeaders
        {
            get
            {
                return new FileHeader[] { new FileHeader(true, "<Glide ") };
            }
        }

        public string ProjectTypeName
        {
            get { return "Glide"; }
        }

        /// <summary>
        /// Entries line up by index with ControlListNames, so image i belongs to name i. Both
        /// arrays must gain or lose an entry at the same position. Each get builds a new array.
        /// </summary>
        public Bitmap[] ControlListImages
        {
            get
            {
                return new Bitmap[] { 
                    Resources.button, 
                    Resources.checkbox, 
                    Resources.datagrid, 
                    Resources.dropdown, 
                    Resources.image, 
                    Resources.passwordbox, 
                    Resources.progressbar, 
                    Resources.radiobutton, 
                    Resources.slider, 
                    Resources.textblock, 
                    Resources.textbox };
            }
        }

        /// <summary>
        /// Each name here, lowercased, is a case in ControlByTypeName, so a name taken from this
        /// list always yields a control there. Adding a control kind means adding it to both lists,
        /// to that switch, and to the save and load dispatch.
        /// </summary>
        public string[] ControlListNames
        {
            get
            {
                return new string[] { 
                    "Button", 
                    "CheckBox", 
                    "DataGrid", 
                    "Dropdown", 
                    "Image", 
                    "PasswordBox", 
                    "ProgressBar", 
                    "RadioButton", 
                    "Slider", 
                    "TextBlock", 
                    "TextBox" };
            }
        }

        /// <summary>
        /// Returns a new GlideWindow on each get rather than a shared instance. SaveProject and
        /// OpenProject cast the window they receive to this type.
        /// </summary>
        public IEmbeddedControl DefaultWindowControl
        {
            get { return new GlideWindow(); }
        }

        public bool ProjectChanged { get; set; }

        /// <summary>
        /// Matching ignores case, so "TextBox", "textbox" and "TEXTBOX" all give a GlideTextBox. A
        /// name not in the list gives null, and a null typeName throws NullReferenceException from
        /// ToLower.
        /// </summary>
        public IEmbeddedControl ControlByTypeName(string typeName)
        {
            switch (typeName.ToLower())
            {
                case "button":
                    return new GlideButton();
                case "checkbox":
                    return new GlideCheckbox();
                case "datagrid":
                    return new GlideDataGrid();
                case "dropdown":
                    return new GlideDropdown();
                case "image":
                    return new GlideImage();
                case "passwordbox":
                    return new GlidePasswordBox();
                case "progressbar":
                    return new GlideProgressBar();
                case "radiobutton":
                    return new GlideRadioButton();
                case "slider":
                    return new GlideSlider();
                case "textblock":
                    return new GlideTextBlock();
                case "textbox":
                    return new GlideTextBox();
                default:
                    return null;
            }
        }

        /// <summary>
        /// Returns true once the whole file is written and false after any exception; the exception
        /// is shown in a message box instead of reaching the caller. The document is built fully in
        /// memory before the file is opened. So a failure while building it, such as a
        /// defaultWindow that is not a GlideWindow (InvalidCastException), leaves any existing file
        /// untouched.
        /// </summary>
        public bool SaveProject(string filename, IEmbeddedControl defaultWindow)
        {
            try
            {
                // AcceptedHeaders looks for this opening text of the root element. Every line of
                // the output ends in CRLF.
                string doc = "<Glide Version=\"1.0.4\">\r\n";

                GlideWindow gw = (GlideWindow)defaultWindow;
                // The window element carries only name, size and background color, and LoadWindow
                // reads exactly these attributes back.
                doc += "<Window Name=\"" + EscapeXml(gw.Name) + "\" Width=\"" + gw.Width + "\" Height=\"" + gw.Height + "\" BackColor=\"" + ColorToHex(gw.BackColor) + "\">\r\n";

                // Controls are written in their collection order, which is also the order
                // OpenProject appends them on load. A control whose type matches none of the tests
                // below is left out of the file without notice.
                for(int i = 0; i < gw.Controls.Count; i++)
                {
                    if(gw.Controls[i] is GlideButton)
                        doc += SaveGlideButton((GlideButton)gw.Controls[i]) + "\r\n";
                    else if (gw.Controls[i] is GlideCheckbox)
                        doc += SaveGlideCheckbox((GlideCheckbox)gw.Controls[i]) + "\r\n";
                    else if (gw.Controls[i] is GlideDataGrid)
                        doc += SaveGlideDataGrid((GlideDataGrid)gw.Controls[i]) + "\r\n";
                    else if (gw.Controls[i] is GlideDropdown)
                        doc += SaveGlideDropdown((GlideDropdown)gw.Controls[i]) + "\r\n";
                    else if (gw.Controls[i] is GlideImage)
                        doc += SaveGlideImage((GlideImage)gw.Controls[i]) + "\r\n";
                    else if (gw.Controls[i] is GlidePasswordBox)
                        doc += SaveGlidePasswordBox((GlidePasswordBox)gw.Controls[i]) + "\r\n";
                    else if (gw.Controls[i] is GlideProgressBar)
                        doc += SaveGlideProgressBar((GlideProgressBar)gw.Controls[i]) + "\r\n";
                    else if (gw.Controls[i] is GlideRadioButton)
                        doc += SaveGlideRadioButton((GlideRadioButton)gw.Controls[i]) + "\r\n";
                    else if (gw.Controls[i] is GlideSlider)
                        doc += SaveGlideSlider((GlideSlider)gw.Controls[i]) + "\r\n";
                    else if (gw.Controls[i] is GlideTextBlock)
                        doc += SaveGlideTextBlock((GlideTextBlock)gw.Controls[i]) + "\r\n";
                    else if (gw.Controls[i] is GlideTextBox)
                        doc += SaveGlideTextBox((GlideTextBox)gw.Controls[i]) + "\r\n";
                }


                // No XML declaration is written. XmlReader then assumes UTF-8, which matches the
                // bytes written below.
                doc += "</Window>\r\n</Glide>";

                // FileMode.Create replaces the contents of an existing file or creates a new one.
                System.IO.FileStream fs = new System.IO.FileStream(filename, System.IO.FileMode.Create, System.IO.FileAccess.Write);
                try
                {
                    // Encoding.UTF8.GetBytes returns the encoded text without a byte-order mark,
                    // so the file starts directly with the header text AcceptedHeaders describes.
                    byte[] data = System.Text.Encoding.UTF8.GetBytes(doc);
                    fs.Write(data, 0, data.Length);
                }
                finally
                {
                    fs.Close();
                    fs.Dispose();
                }

                return true;
            }
            catch (Exception e)
            {
                // The box shows only the exception message; the caller learns of the failure
                // through the false result.
                MessageBox.Show("Could not save file!\r\n" + e.Message);
                return false;
            }
        }

        /// <summary>
        /// Adds the file's controls to defaultWindow and overwrites its name, size and background
        /// color. Nothing already in its Controls is removed first, so a window that already holds
        /// controls keeps them. Unlike SaveProject, exceptions are not caught: a missing file,
        /// malformed XML or a missing or badly formatted attribute reaches the caller after the
        /// finally block closes the reader. It returns true whenever it finishes.
        /// </summary>
        public bool OpenProject(string filename, int headerIndex, IEmbeddedControl defaultWindow)
        {
            // A defaultWindow that is not a GlideWindow throws InvalidCastException here, before
            // the file is opened.
            GlideWindow gw = (GlideWindow)defaultWindow;
            // These settings skip comment and whitespace nodes, so the loop sees only elements,
            // end tags and text.
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.IgnoreComments = true;
            settings.IgnoreWhitespace = true;
            XmlReader xr = XmlReader.Create(filename, settings);

            try
            {
                // Read visits every node in document order, so Option elements arrive right after
                // the Dropdown that contains them.
                while( xr.Read() )
                {
                    // IsStartElement is true for self-closing elements such as <Button .../> and
                    // for open ones such as <Dropdown ...>, so both are handled alike. End tags
                    // fall through.
                    if(xr.IsStartElement())
                    {
                        // Element names are compared without regard to case. The root Glide
                        // element and any unknown element match no case and are skipped, but the
                        // loop still visits their children.
                        switch (xr.Name.ToLower())
                        {
                            case "button":
                                LoadButton(gw, xr);
                                break;
                            case "checkbox":
                                LoadCheckbox(gw, xr);
                                break;
                            case "datagrid":
                                LoadDataGrid(gw, xr);
                                break;
                            case "dropdown":
                                LoadDropdown(gw, xr);
                                break;
                            case "image":
                                LoadImage(gw, xr);
                                break;
                            case "option":
                                // An Option is attached to whichever control was added last, which
                                // works because SaveGlideDropdown writes options straight after
                                // their Dropdown start tag. If the last control is not a
                                // GlideDropdown the cast throws InvalidCastException. With no
                                // controls yet, the index -1 is out of range and throws.
                                LoadDropdownOption((GlideDropdown)gw.Controls[gw.Controls.Count - 1], xr);
                                break;
                            case "passwordbox":
                                LoadPasswordBox(gw, xr);
                                break;
                            case "progressbar":
                                LoadProgressBar(gw, xr);
                                break;
                            case "radiobutton":
                                LoadRadioButton(gw, xr);
                                break;
                            case "slider":
                                LoadSlider(gw, xr);
                                break;
                            case "textblock":
                                LoadTextBlock(gw, xr);
                                break;
                            case "textbox":
                                LoadTextBox(gw, xr);
                                break;
                            case "window":
                                // The position of Window among the elements does not matter here,
                                // because LoadWindow only sets properties on gw and adds nothing.
                                LoadWindow(gw, xr);
                                break;
                        }
                    }
                }
            }
            finally
            {
                // Closing in finally releases the file even when a Load method throws partway
                // through.
                xr.Close();
            }
            return true;
        }

        #endregion

        #region Val To Text Converters

        /// <summary>
        /// Writes the capitalised form. GetBool reads any letter case back, so "True", "true" and
        /// "TRUE" all load as true.
        /// </summary>
        private string BoolToString(bool b)
        {
            if (b)
                return "True";
            return "False";
        }

        /// <summary>
        /// Gives six uppercase hex digits in red, green, blue order and drops the alpha channel;
        /// Color.FromArgb(10, 200, 255) becomes "0AC8FF". The Load methods put "#" in front, and
        /// ColorConverter turns that back into an opaque color. Any transparency is therefore lost
        /// on a round trip.
        /// </summary>
        private string ColorToHex(Color c)
        {
            return c.R.ToString("X2") +
                   c.G.ToString("X2") +
                   c.B.ToString("X2");
        }

        /// <summary>
        /// Escapes the characters that XML does not allow as they stand in an attribute or element
        /// text, such as '&amp;', '&lt;' and '"'. XmlReader gives the original text back on load.
        /// </summary>
        private string EscapeXml(string s)
        {
            return System.Security.SecurityElement.Escape(s);
        }

        /// <summary>
        /// Ids 0 through 8 follow the listed sizes in ascending order, and GetGFont maps them back:
        /// Droid_14 becomes 5, and 5 loads as Droid_14. Every other font value, Droid_24 included,
        /// is written as 9, which GetGFont's default turns into Droid_24. A font outside this list
        /// therefore loads as Droid_24.
        /// </summary>
        private int GetFontId(GlideFonts f)
        {
            switch (f)
            {
                case GlideFonts.Droid_8:
                    return 0;
                case GlideFonts.Droid_9:
                    return 1;
                case GlideFonts.Droid_10:
                    return 2;
                case GlideFonts.Droid_11:
                    return 3;
                case GlideFonts.Droid_12:
                    return 4;
                case GlideFonts.Droid_14:
                    return 5;
                case GlideFonts.Droid_16:
                    return 6;
                case GlideFonts.Droid_18:
                    return 7;
                case GlideFonts.Droid_20:
                    return 8;
                default:
                    return 9;
            }
        }

        /// <summary>
        /// Maps Near to Left, Center to Center and anything else (Far) to Right. The string
        /// overload of GetHorzAlign in the load region reverses this; C# picks the overload by
        /// argument type.
        /// </summary>
        private string GetHorzAlign(StringAlignment sa)
        {
            switch (sa)
            {
                case StringAlignment.Center:
                    return "Center";
                case StringAlignment.Near:
                    return "Left";
                default:
                    return "Right";
            }
        }

        /// <summary>
        /// Uses the same scheme as GetHorzAlign, with Top and Bottom for Near and Far. The string
        /// overload of GetVertAlign reverses it when loading.
        /// </summary>
        private string GetVertAlign(StringAlignment sa)
        {
            switch (sa)
            {
                case StringAlignment.Center:
                    return "Center";
                case StringAlignment.Near:
                    return "Top";
                default:
                    return "Bottom";
            }
        }

        #endregion

        #region Save Functions

        /// <summary>
        /// The Alpha attribute is written as a constant 255 here and in every other Save method,
        /// and no Load method reads it. Text values are escaped with EscapeXml.
        /// </summary>
        private string SaveGlideButton(GlideButton obj)
        {
            return
                "<Button Name=\"" + EscapeXml(obj.Name) +
                "\" X=\"" + obj.Left +
                "\" Y=\"" + obj.Top +
                "\" Width=\"" + obj.Width +
                "\" Height=\"" + obj.Height +
                "\" Alpha=\"255\" Text=\"" + EscapeXml(obj.Text) +
                "\" Font=\"" + GetFontId(obj.GFont) +
                "\" FontColor=\"" + ColorToHex(obj.FontColor) +
                "\" DisabledFontColor=\"" + ColorToHex(obj.DisabledFontColor) +
                "\" TintColor=\"" + ColorToHex(obj.TintColor) +
                "\" TintAmount=\"" + obj.TintAmount +
                "\"/>";
        }
        
        /// <summary>
        /// Only the name, rectangle and checked state are stored, and LoadCheckbox restores exactly
        /// these.
        /// </summary>
        private string SaveGlideCheckbox(GlideCheckbox obj)
        {
            return
                "<CheckBox Name=\"" + EscapeXml(obj.Name) +
                "\" X=\"" + obj.Left +
                "\" Y=\"" + obj.Top +
                "\" Width=\"" + obj.Width +
                "\" Height=\"" + obj.Height +
                "\" Alpha=\"255\" Checked=\"" + BoolToString(obj.Checked) +
                "\"/>";
        }
        
        /// <summary>
        /// The element has no child content: only layout, row sizing, behaviour flags and colors
        /// are written. LoadDataGrid reads every attribute written here except Alpha.
        /// </summary>
        private string SaveGlideDataGrid(GlideDataGrid obj)
        {
            return
                "<DataGrid Name=\"" + EscapeXml(obj.Name) +
                "\" X=\"" + obj.Left +
                "\" Y=\"" + obj.Top +
                "\" Width=\"" + obj.Width +
                "\" Height=\"" + obj.Height +
                "\" Alpha=\"255\" Font=\"" + GetFontId(obj.GFont) +
                "\" RowCount=\"" + obj.RowCount +
                "\" RowHeight=\"" + obj.RowHeight +
                "\" Draggable=\"" + BoolToString(obj.Draggable) +
                "\" TappableCells=\"" + BoolToString(obj.TappableCells) +
                "\" SortableHeaders=\"" + BoolToString(obj.SortableHeaders) +
                "\" ShowHeaders=\"" + BoolToString(obj.ShowHeaders) +
                "\" ShowScrollbar=\"" + BoolToString(obj.ShowScrollbar) +
                "\" ScrollbarWidth=\"" + obj.ScrollbarWidth +
                "\" HeadersBackColor=\"" + ColorToHex(obj.HeadersBackColor) +
                "\" HeadersFontColor=\"" + ColorToHex(obj.HeadersFontColor) +
                "\" ItemsBackColor=\"" + ColorToHex(obj.ItemsBackColor) +
                "\" ItemsAltBackColor=\"" + ColorToHex(obj.ItemsAltBackColor) +
                "\" ItemsFontColor=\"" + ColorToHex(obj.ItemsFontColor) +
                "\" SelectedItemBackColor=\"" + ColorToHex(obj.SelectedItemBackColor) +
                "\" SelectedItemFontColor=\"" + ColorToHex(obj.SelectedItemFontColor) +
                "\" GridColor=\"" + ColorToHex(obj.GridColor) +
                "\" ScrollbarBackColor=\"" + ColorToHex(obj.ScrollbarBackColor) +
                "\" ScrollbarScrubberColor=\"" + ColorToHex(obj.ScrollbarScrubberColor) +
                "\"/>";
        }
        
        /// <summary>
        /// Unlike the other Save methods, this one can span several lines. A dropdown with options
        /// becomes an open element holding one Option child per entry, in array order, followed by
        /// a closing tag. Each option's Value goes in an attribute and its Text becomes element
        /// content, and both are escaped.
        /// </summary>
        private string SaveGlideDropdown(GlideDropdown obj)
        {
            string doc =
                "<Dropdown Name=\"" + EscapeXml(obj.Name) +
                "\" X=\"" + obj.Left +
                "\" Y=\"" + obj.Top +
                "\" Width=\"" + obj.Width +
                "\" Height=\"" + obj.Height +
                "\" Alpha=\"255\" Text=\"" + EscapeXml(obj.Text) +
                "\" Font=\"" + GetFontId(obj.GFont) +
                "\" FontColor=\"" + ColorToHex(obj.FontColor) + "\"";

            // A null or empty option list gives a self-closing element. OpenProject then sees no
            // Option elements and leaves the loaded dropdown's Options as a new GlideDropdown has
            // it.
            if (obj.Options == null || obj.Options.Length == 0)
                doc += " />";
            else
            {
                doc += ">\r\n";
                for (int i = 0; i < obj.Options.Length; i++)
                    doc += "<Option Value=\"" + EscapeXml(obj.Options[i].Value) + "\">" + EscapeXml(obj.Options[i].Text) + "</Option>\r\n";
                doc += "</Dropdown>";
            }

            return doc;
        }
        
        /// <summary>
        /// An image keeps only its name and rectangle; no picture data goes into the file.
        /// </summary>
        private string SaveGlideImage(GlideImage obj)
        {
            return
                "<Image Name=\"" + EscapeXml(obj.Name) +
                "\" X=\"" + obj.Left +
                "\" Y=\"" + obj.Top +
                "\" Width=\"" + obj.Width +
                "\" Height=\"" + obj.Height +
                "\" Alpha=\"255\" />";
        }
        
        /// <summary>
        /// Writes the same attribute set as SaveGlideTextBox under a different element name, and
        /// LoadPasswordBox reads it back.
        /// </summary>
        private string SaveGlidePasswordBox(GlidePasswordBox obj)
        {
            return
                "<PasswordBox Name=\"" + EscapeXml(obj.Name) +
                "\" X=\"" + obj.Left +
                "\" Y=\"" + obj.Top +
                "\" Width=\"" + obj.Width +
                "\" Height=\"" + obj.Height +
                "\" Alpha=\"255\" Font=\"" + GetFontId(obj.GFont) +
                "\" FontColor=\"" + ColorToHex(obj.FontColor) +
                "\" TextAlign=\"" + GetHorzAlign(obj.TextAlign) +
                "\" Text=\"" + EscapeXml(obj.Text) +
                "\" />";
        }
        
        /// <summary>
        /// Direction is written as "Left" for GlideDirections.Left and "Right" for any other value.
        /// LoadProgressBar treats only the exact, case-sensitive "Right" as Right, so every other
        /// text loads as Left.
        /// </summary>
        private string SaveGlideProgressBar(GlideProgressBar obj)
        {
            return
                "<ProgressBar Name=\"" + EscapeXml(obj.Name) +
                "\" X=\"" + obj.Left +
                "\" Y=\"" + obj.Top +
                "\" Width=\"" + obj.Width +
                "\" Height=\"" + obj.Height +
                "\" Alpha=\"255\" Direction=\"" + (obj.Direction == GlideDirections.Left ? "Left" : "Right") +
                "\" MaxValue=\"" + obj.MaxValue +
                "\" Value=\"" + obj.Value + "\"/>";
        }
        
        private string SaveGlideRadioButton(GlideRadioButton obj)
        {
            return
                "<RadioButton Name=\"" + EscapeXml(obj.Name) +
                "\" X=\"" + obj.Left +
                "\" Y=\"" + obj.Top +
                "\" Width=\"" + obj.Width +
                "\" Height=\"" + obj.Height +
                "\" Alpha=\"255\" Value=\"" + EscapeXml(obj.Value) +
                "\" Checked=\"" + BoolToString(obj.Checked) +
                "\" GroupName=\"" + EscapeXml(obj.GroupName) +
                "\" ShowBackground=\"" + BoolToString(obj.ShowBackground) +
                "\" Color=\"" + ColorToHex(obj.Color) +
                "\" OutlineColor=\"" + ColorToHex(obj.OutlineColor) +
                "\" SelectedColor=\"" + ColorToHex(obj.SelectedColor) +
                "\" SelectedOutlineColor=\"" + ColorToHex(obj.SelectedOutlineColor) +
                "\"/>";
        }
        
        /// <summary>
        /// Direction here is lowercase "horizontal" or "vertical", unlike the capitalised words
        /// ProgressBar uses. LoadSlider compares it against "horizontal" with case counting.
        /// </summary>
        private string SaveGlideSlider(GlideSlider obj)
        {
            return
                "<Slider Name=\"" + EscapeXml(obj.Name) +
                "\" X=\"" + obj.Left +
                "\" Y=\"" + obj.Top +
                "\" Width=\"" + obj.Width +
                "\" Height=\"" + obj.Height +
                "\" Alpha=\"255\" Direction=\"" + (obj.Direction == GlideOrientations.Horizontal ? "horizontal" : "vertical") +
                "\" SnapInterval=\"" + obj.SnapInterval +
                "\" TickInterval=\"" + obj.TickInterval +
                "\" TickColor=\"" + ColorToHex(obj.TickColor) +
                "\" KnobSize=\"" + obj.KnobSize +
                "\" Minimum=\"" + obj.Minimum +
                "\" Maximum=\"" + obj.Maximum +
                "\" Value=\"" + obj.Value +
                "\"/>";
        }
        
        /// <summary>
        /// This is the only Save method that writes TextVerticalAlign, which the string
        /// GetVertAlign reads back.
        /// </summary>
        private string SaveGlideTextBlock(GlideTextBlock obj)
        {
            return
                "<TextBlock Name=\"" + EscapeXml(obj.Name) +
                "\" X=\"" + obj.Left +
                "\" Y=\"" + obj.Top +
                "\" Width=\"" + obj.Width +
                "\" Height=\"" + obj.Height +
                "\" Alpha=\"255\" Font=\"" + GetFontId(obj.GFont) +
                "\" FontColor=\"" + ColorToHex(obj.FontColor) +
                "\" TextAlign=\"" + GetHorzAlign(obj.TextAlign) +
                "\" TextVerticalAlign=\"" + GetVertAlign(obj.TextVerticalAlign) +
                "\" BackColor=\"" + ColorToHex(obj.BackColor) +
                "\" ShowBackColor=\"" + BoolToString(obj.ShowBackColor) +
                "\" Text=\"" + EscapeXml(obj.Text) + "\" />";
        }

        private string SaveGlideTextBox(GlideTextBox obj)
        {
            return
                "<TextBox Name=\"" + EscapeXml(obj.Name) +
                "\" X=\"" + obj.Left +
                "\" Y=\"" + obj.Top +
                "\" Width=\"" + obj.Width +
                "\" Height=\"" + obj.Height +
                "\" Alpha=\"255\" Font=\"" + GetFontId(obj.GFont) +
                "\" FontColor=\"" + ColorToHex(obj.FontColor) +
                "\" TextAlign=\"" + GetHorzAlign(obj.TextAlign) +
                "\" Text=\"" + EscapeXml(obj.Text) +
                "\" />";
        }

        #endregion

        #region Load Functions

        /// <summary>
        /// Reverses GetFontId: "0" to "8" give the listed sizes. Any other text gives Droid_24,
        /// including "9" and the null a missing Font attribute returns. Matching is exact, so " 5"
        /// with a space also falls to Droid_24.
        /// </summary>
        private GlideFonts GetGFont(string value)
        {
            switch (value)
            {
                case "0":
                    return GlideFonts.Droid_8;
                case "1":
                    return GlideFonts.Droid_9;
                case "2":
                    return GlideFonts.Droid_10;
                case "3":
                    return GlideFonts.Droid_11;
                case "4":
                    return GlideFonts.Droid_12;
                case "5":
                    return GlideFonts.Droid_14;
                case "6":
                    return GlideFonts.Droid_16;
                case "7":
                    return GlideFonts.Droid_18;
                case "8":
                    return GlideFonts.Droid_20;
                default:
                    return GlideFonts.Droid_24;
            }
        }

        /// <summary>
        /// Any text other than "true" in some letter case is false, so "yes" or "1" load as false.
        /// A missing attribute gives null, and ToLower then throws NullReferenceException, which
        /// OpenProject lets through.
        /// </summary>
        private bool GetBool(string value)
        {
            if (value.ToLower() == "true")
                return true;
            return false;
        }

        /// <summary>
        /// Ignores case. "right" and any unrecognised text both give Far. A missing attribute
        /// throws from ToLower.
        /// </summary>
        private StringAlignment GetHorzAlign(string value)
        {
            switch (value.ToLower())
            {
                case "left":
                    return StringAlignment.Near;
                case "center":
                    return StringAlignment.Center;
                default:
                    return StringAlignment.Far;
            }
        }

        /// <summary>
        /// Uses the same scheme with "top" and "center". "bottom" and any unrecognised text give
        /// Far.
        /// </summary>
        private StringAlignment GetVertAlign(string value)
        {
            switch (value.ToLower())
            {
                case "top":
                    return StringAlignment.Near;
                case "center":
                    return StringAlignment.Center;
                default:
                    return StringAlignment.Far;
            }
        }

        /// <summary>
        /// Each control Load method follows this pattern: create a new control, copy the attributes
        /// parsed as needed, then append it to gw.Controls last. A parse failure partway through
        /// therefore leaves the window without that control. int.Parse throws ArgumentNullException
        /// on a missing attribute and FormatException on non-numeric text.
        /// </summary>
        private void LoadButton(GlideWindow gw, XmlReader xr)
        {
            ColorConverter cc = new ColorConverter();
            GlideButton obj = new GlideButton();
            obj.Name = xr.GetAttribute("Name");
            obj.Left = int.Parse(xr.GetAttribute("X"));
            obj.Top = int.Parse(xr.GetAttribute("Y"));
            obj.Width = int.Parse(xr.GetAttribute("Width"));
            obj.Height = int.Parse(xr.GetAttribute("Height"));
            obj.Text = xr.GetAttribute("Text");
            obj.GFont = GetGFont(xr.GetAttribute("Font"));
            // The saved RRGGBB hex gets its "#" back here. For "#0AC8FF", ColorConverter returns
            // an opaque color with R=10, G=200, B=255.
            obj.FontColor = (Color)cc.ConvertFromString("#" + xr.GetAttribute("FontColor"));
            obj.DisabledFontColor = (Color)cc.ConvertFromString("#" + xr.GetAttribute("DisabledFontColor"));
            obj.TintColor = (Color)cc.ConvertFromString("#" + xr.GetAttribute("TintColor"));
            // byte.Parse accepts only 0 to 255, so a larger TintAmount in the file throws
            // OverflowException.
            obj.TintAmount = byte.Parse(xr.GetAttribute("TintAmount"));
            gw.Controls.Add(obj);
        }
        
        private void LoadCheckbox(GlideWindow gw, XmlReader xr)
        {
            ColorConverter cc = new ColorConverter();
            GlideCheckbox obj = new GlideCheckbox();
            obj.Name = xr.GetAttribute("Name");
            obj.Left = int.Parse(xr.GetAttribute("X"));
            obj.Top = int.Parse(xr.GetAttribute("Y"));
            obj.Width = int.Parse(xr.GetAttribute("Width"));
            obj.Height = int.Parse(xr.GetAttribute("Height"));
            obj.Checked = GetBool(xr.GetAttribute("Checked"));
            gw.Controls.Add(obj);
        }
        
        private void LoadDataGrid(GlideWindow gw, XmlReader xr)
        {
            ColorConverter cc = new ColorConverter();
            GlideDataGrid obj = new GlideDataGrid();
            obj.Name = xr.GetAttribute("Name");
            obj.Left = int.Parse(xr.GetAttribute("X"));
            obj.Top = int.Parse(xr.GetAttribute("Y"));
            obj.Width = int.Parse(xr.GetAttribute("Width"));
            obj.Height = int.Parse(xr.GetAttribute("Height"));
            obj.GFont = GetGFont(xr.GetAttribute("Font"));
            obj.RowCount = int.Parse(xr.GetAttribute("RowCount"));
            obj.RowHeight = int.Parse(xr.GetAttribute("RowHeight"));
            obj.Draggable = GetBool(xr.GetAttribute("Draggable"));
            obj.TappableCells = GetBool(xr.GetAttribute("TappableCells"));
            obj.SortableHeaders = GetBool(xr.GetAttribute("SortableHeaders"));
            obj.ShowHeaders = GetBool(xr.GetAttribute("ShowHeaders"));
            obj.ShowScrollbar = GetBool(xr.GetAttribute("ShowScrollbar"));
            obj.ScrollbarWidth = int.Parse(xr.GetAttribute("ScrollbarWidth"));
            obj.HeadersBackColor = (Color)cc.ConvertFromString("#" + xr.GetAttribute("HeadersBackColor"));
            obj.HeadersFontColor = (Color)cc.ConvertFromString("#" + xr.GetAttribute("HeadersFontColor"));
            obj.ItemsBackColor = (Color)cc.ConvertFromString("#" + xr.GetAttribute("ItemsBackColor"));
            obj.ItemsAltBackColor = (Color)cc.ConvertFromString("#" + xr.GetAttribute("ItemsAltBackColor"));
            obj.ItemsFontColor = (Color)cc.ConvertFromString("#" + xr.GetAttribute("ItemsFontColor"));
            obj.SelectedItemBackColor = (Color)cc.ConvertFromString("#" + xr.GetAttribute("SelectedItemBackColor"));
            obj.SelectedItemFontColor = (Color)cc.ConvertFromString("#" + xr.GetAttribute("SelectedItemFontColor"));
            obj.GridColor = (Color)cc.ConvertFromString("#" + xr.GetAttribute("GridColor"));
            obj.ScrollbarBackColor = (Color)cc.ConvertFromString("#" + xr.GetAttribute("ScrollbarBackColor"));
            obj.ScrollbarScrubberColor = (Color)cc.ConvertFromString("#" + xr.GetAttribute("ScrollbarScrubberColor"));
            gw.Controls.Add(obj);
        }
        
        private void LoadDropdown(GlideWindow gw, XmlReader xr)
        {
            ColorConverter cc = new ColorConverter();
            GlideDropdown obj = new GlideDropdown();
            obj.Name = xr.GetAttribute("Name");
            obj.Left = int.Parse(xr.GetAttribute("X"));
            obj.Top = int.Parse(xr.GetAttribute("Y"));
            obj.Width = int.Parse(xr.GetAttribute("Width"));
            obj.Height = int.Parse(xr.GetAttribute("Height"));
            obj.Text = xr.GetAttribute("Text");
            obj.GFont = GetGFont(xr.GetAttribute("Font"));
            obj.FontColor = (Color)cc.ConvertFromString("#" + xr.GetAttribute("FontColor"));
            gw.Controls.Add(obj);
        }
        
        /// <summary>
        /// Appends one option to dd by allocating an array one entry longer and copying the old
        /// entries, so options keep file order. Loading n options copies n(n-1)/2 entries in total.
        /// </summary>
        private void LoadDropdownOption(GlideDropdown dd, XmlReader xr)
        {
            GlideDropdownOption gdo = new GlideDropdownOption();
            gdo.Value = xr.GetAttribute("Value");
            // ReadString returns the element's text and leaves the reader on the Option end tag,
            // so the next Read in OpenProject continues after it.
            gdo.Text = xr.ReadString();
            // A null or empty Options array is replaced by a one-element array instead of being
            // copied.
            if (dd.Options == null || dd.Options.Length == 0)
                dd.Options = new GlideDropdownOption[] { gdo };
            else
            {
                GlideDropdownOption[] tmp = new GlideDropdownOption[dd.Options.Length + 1];
                Array.Copy(dd.Options, tmp, dd.Options.Length);
                tmp[tmp.Length - 1] = gdo;
                dd.Options = tmp;
            }
        }
        
        /// <summary>
        /// Reads only the name and rectangle, matching SaveGlideImage.
        /// </summary>
        private void LoadImage(GlideWindow gw, XmlReader xr)
        {
            ColorConverter cc = new ColorConverter();
            GlideImage obj = new GlideImage();
            obj.Name = xr.GetAttribute("Name");
            obj.Left = int.Parse(xr.GetAttribute("X"));
            obj.Top = int.Parse(xr.GetAttribute("Y"));
            obj.Width = int.Parse(xr.GetAttribute("Width"));
            obj.Height = int.Parse(xr.GetAttribute("Height"));
            gw.Controls.Add(obj);
        }
        
        private void LoadPasswordBox(GlideWindow gw, XmlReader xr)
        {
            ColorConverter cc = new ColorConverter();
            GlidePasswordBox obj = new GlidePasswordBox();
            obj.Name = xr.GetAttribute("Name");
            obj.Left = int.Parse(xr.GetAttribute("X"));
            obj.Top = int.Parse(xr.GetAttribute("Y"));
            obj.Width = int.Parse(xr.GetAttribute("Width"));
            obj.Height = int.Parse(xr.GetAttribute("Height"));
            obj.Text = xr.GetAttribute("Text");
            obj.GFont = GetGFont(xr.GetAttribute("Font"));
            obj.FontColor = (Color)cc.ConvertFromString("#" + xr.GetAttribute("FontColor"));
            obj.TextAlign = GetHorzAlign(xr.GetAttribute("TextAlign"));
            gw.Controls.Add(obj);
        }
        
        private void LoadProgressBar(GlideWindow gw, XmlReader xr)
        {
            ColorConverter cc = new ColorConverter();
            GlideProgressBar obj = new GlideProgressBar();
            obj.Name = xr.GetAttribute("Name");
            obj.Left = int.Parse(xr.GetAttribute("X"));
            obj.Top = int.Parse(xr.GetAttribute("Y"));
            obj.Width = int.Parse(xr.GetAttribute("Width"));
            obj.Height = int.Parse(xr.GetAttribute("Height"));
            obj.MaxValue = int.Parse(xr.GetAttribute("MaxValue"));
            obj.Value = int.Parse(xr.GetAttribute("Value"));
            // A missing Direction gives null, which is not "Right", so the bar loads as Left
            // instead of throwing.
            obj.Direction = (xr.GetAttribute("Direction") == "Right" ? GlideDirections.Right : GlideDirections.Left);
            gw.Controls.Add(obj);
        }
        
        /// <summary>
        /// Value and GroupName are plain strings, so a missing attribute leaves them null instead
        /// of throwing. The Checked, ShowBackground and color attributes must be present.
        /// </summary>
        private void LoadRadioButton(GlideWindow gw, XmlReader xr)
        {
            ColorConverter cc = new ColorConverter();
            GlideRadioButton obj = new GlideRadioButton();
            obj.Name = xr.GetAttribute("Name");
            obj.Left = int.Parse(xr.GetAttribute("X"));
            obj.Top = int.Parse(xr.GetAttribute("Y"));
            obj.Width = int.Parse(xr.GetAttribute("Width"));
            obj.Height = int.Parse(xr.GetAttribute("Height"));
            obj.Value = xr.GetAttribute("Value");
            obj.Checked = GetBool(xr.GetAttribute("Checked"));
            obj.GroupName = xr.GetAttribute("GroupName");
            obj.ShowBackground = GetBool(xr.GetAttribute("ShowBackground"));
            obj.Color = (Color)cc.ConvertFromString("#" + xr.GetAttribute("Color"));
            obj.OutlineColor = (Color)cc.ConvertFromString("#" + xr.GetAttribute("OutlineColor"));
            obj.SelectedColor = (Color)cc.ConvertFromString("#" + xr.GetAttribute("SelectedColor"));
            obj.SelectedOutlineColor = (Color)cc.ConvertFromString("#" + xr.GetAttribute("SelectedOutlineColor"));
            gw.Controls.Add(obj);
        }
        
        private void LoadSlider(GlideWindow gw, XmlReader xr)
        {
            ColorConverter cc = new ColorConverter();
            GlideSlider obj = new GlideSlider();
            obj.Name = xr.GetAttribute("Name");
            obj.Left = int.Parse(xr.GetAttribute("X"));
            obj.Top = int.Parse(xr.GetAttribute("Y"));
            obj.Width = int.Parse(xr.GetAttribute("Width"));
            obj.Height = int.Parse(xr.GetAttribute("Height"));
            // Anything other than exactly "horizontal", a missing attribute included, loads as
            // Vertical.
            obj.Direction = (xr.GetAttribute("Direction") == "horizontal" ? GlideOrientations.Horizontal : GlideOrientations.Vertical);
            obj.SnapInterval = int.Parse(xr.GetAttribute("SnapInterval"));
            obj.TickInterval = int.Parse(xr.GetAttribute("TickInterval"));
            obj.KnobSize = int.Parse(xr.GetAttribute("KnobSize"));
            // Maximum goes first: the Minimum setter keeps Minimum below the current Maximum.
            obj.Maximum = int.Parse(xr.GetAttribute("Maximum"));
            obj.Minimum = int.Parse(xr.GetAttribute("Minimum"));
            obj.Value = int.Parse(xr.GetAttribute("Value"));
            obj.TickColor = (Color)cc.ConvertFromString("#" + xr.GetAttribute("TickColor"));
            gw.Controls.Add(obj);
        }
        
        /// <summary>
        /// Reads both alignment attributes. An unrecognised TextAlign loads as Far (right), and an
        /// unrecognised TextVerticalAlign as Far (bottom).
        /// </summary>
        private void LoadTextBlock(GlideWindow gw, XmlReader xr)
        {
            ColorConverter cc = new ColorConverter();
            GlideTextBlock obj = new GlideTextBlock();
            obj.Name = xr.GetAttribute("Name");
            obj.Left = int.Parse(xr.GetAttribute("X"));
            obj.Top = int.Parse(xr.GetAttribute("Y"));
            obj.Width = int.Parse(xr.GetAttribute("Width"));
            obj.Height = int.Parse(xr.GetAttribute("Height"));
            obj.Text = xr.GetAttribute("Text");
            obj.GFont = GetGFont(xr.GetAttribute("Font"));
            obj.FontColor = (Color)cc.ConvertFromString("#" + xr.GetAttribute("FontColor"));
            obj.TextAlign = GetHorzAlign(xr.GetAttribute("TextAlign"));
            obj.TextVerticalAlign = GetVertAlign(xr.GetAttribute("TextVerticalAlign"));
            obj.BackColor = (Color)cc.ConvertFromString("#" + xr.GetAttribute("BackColor"));
            obj.ShowBackColor = GetBool(xr.GetAttribute("ShowBackColor"));
            gw.Controls.Add(obj);
        }
        
        /// <summary>
        /// Reads the same attributes as LoadPasswordBox and applies them to a GlideTextBox.
        /// </summary>
        private void LoadTextBox(GlideWindow gw, XmlReader xr)
        {
            ColorConverter cc = new ColorConverter();
            GlideTextBox obj = new GlideTextBox();
            obj.Name = xr.GetAttribute("Name");
            obj.Left = int.Parse(xr.GetAttribute("X"));
            obj.Top = int.Parse(xr.GetAttribute("Y"));
            obj.Width = int.Parse(xr.GetAttribute("Width"));
            obj.Height = int.Parse(xr.GetAttribute("Height"));
            obj.Text = xr.GetAttribute("Text");
            obj.GFont = GetGFont(xr.GetAttribute("Font"));
            obj.FontColor = (Color)cc.ConvertFromString("#" + xr.GetAttribute("FontColor"));
            obj.TextAlign = GetHorzAlign(xr.GetAttribute("TextAlign"));
            gw.Controls.Add(obj);
        }

        /// <summary>
        /// Sets properties on the window passed to OpenProject instead of creating one, so with
        /// several Window elements the last one's values remain. The window is only sized, since no
        /// position attributes are written or read.
        /// </summary>
        private void LoadWindow(GlideWindow gw, XmlReader xr)
        {
            ColorConverter cc = new ColorConverter();
            gw.Name = xr.GetAttribute("Name");
            gw.Width = int.Parse(xr.GetAttribute("Width"));
            gw.Height = int.Parse(xr.GetAttribute("Height"));
            gw.BackColor = (Color)cc.ConvertFromString("#" + xr.GetAttribute("BackColor"));
        }

        #endregion
    }
}
