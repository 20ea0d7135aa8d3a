using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Calriren.Win.Motif;

namespace MotifHost
{
    /// <summary>
    /// An example that plays the designer: a toolbox, the design surface and a property grid. It
    /// creates the Glide plug-in and uses it only through IMotifPlugin, IEmbeddedControl and
    /// ISettings.
    /// </summary>
    public class MainForm : Form
    {
        private readonly IMotifPlugin _plugin = new Calriren.Win.Motif.Glide.Plugin();
        private readonly ListView _toolbox = new ListView();
        private readonly Panel _surface = new Panel();
        private readonly PropertyGrid _grid = new PropertyGrid();
        private IEmbeddedControl _window;
        private string _file;
        private Rectangle _pressBounds;

        /// <summary>
        /// An optional first argument is a file to open at start, as if chosen with Open.
        /// </summary>
        [STAThread]
        public static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            // Under Mono the previews of four widgets cannot paint (see README); report and go on.
            Application.ThreadException += (sender, e) => Console.Error.WriteLine(e.Exception.Message);
            var form = new MainForm();
            // Opened once shown: the window's own Load would reset what the file sets.
            if (args.Length > 0)
                form.Shown += (sender, e) => form.Open(args[0]);
            Application.Run(form);
        }

        public MainForm()
        {
            _toolbox.View = View.List;
            _toolbox.MultiSelect = false;
            _toolbox.SmallImageList = new ImageList();
            _toolbox.SmallImageList.Images.AddRange(_plugin.ControlListImages);
            string[] names = _plugin.ControlListNames;
            for (int i = 0; i < names.Length; i++)
                _toolbox.Items.Add(names[i], i);
            _toolbox.ItemActivate += (sender, e) => AddWidget(_toolbox.FocusedItem.Text);
            _toolbox.Dock = DockStyle.Left;
            _toolbox.Width = 140;

            _grid.PropertyValueChanged += (sender, e) => SetChanged(true);
            _grid.Dock = DockStyle.Right;
            _grid.Width = 280;

            _surface.AutoScroll = true;
            _surface.BackColor = SystemColors.AppWorkspace;
            _surface.Dock = DockStyle.Fill;

            string filter = _plugin.ProjectTypeName + " files (*.xml)|*.xml|All files (*.*)|*.*";
            var file = new ToolStripMenuItem("&File");
            file.DropDownItems.Add("&New", null, (sender, e) => New());
            file.DropDownItems.Add("&Open...", null, (sender, e) =>
            {
                using (var dialog = new OpenFileDialog { Filter = filter })
                    if (dialog.ShowDialog(this) == DialogResult.OK)
                        Open(dialog.FileName);
            });
            file.DropDownItems.Add("&Save...", null, (sender, e) =>
            {
                using (var dialog = new SaveFileDialog { Filter = filter, FileName = _file })
                    if (dialog.ShowDialog(this) == DialogResult.OK && _plugin.SaveProject(dialog.FileName, _window))
                    {
                        _file = dialog.FileName;
                        SetChanged(false);
                    }
            });
            var menu = new MenuStrip();
            menu.Items.Add(file);

            Controls.AddRange(new Control[] { _surface, _grid, _toolbox, menu });
            MainMenuStrip = menu;
            Size = new Size(1000, 640);
            New();
        }

        /// <summary>
        /// Puts a fresh window on the surface. Every widget added to it, by the toolbox or by
        /// OpenProject, is hooked like the window itself.
        /// </summary>
        private void New()
        {
            if (_window != null)
                ((Control)_window).Dispose();
            _window = _plugin.DefaultWindowControl;
            var window = (UserControl)_window;
            Hook(window);
            window.ControlAdded += (sender, e) => Hook(e.Control);
            // The window sets its own size and colour on Load, after the grid was filled.
            window.Load += (sender, e) => _grid.Refresh();
            _surface.Controls.Add(window);
            _file = null;
            Select(_window);
            SetChanged(false);
        }

        /// <summary>
        /// Opens a file whose text starts with one of the plug-in's string headers.
        /// </summary>
        private void Open(string file)
        {
            string text = File.ReadAllText(file);
            int index = Array.FindIndex(_plugin.AcceptedHeaders,
                h => h.IsString && text.StartsWith((string)h.HeaderValue, StringComparison.Ordinal));
            if (index < 0)
            {
                MessageBox.Show(this, file + " is not a " + _plugin.ProjectTypeName + " file.", Text);
                return;
            }
            New();
            try
            {
                _plugin.OpenProject(file, index, _window);
                _file = file;
            }
            catch (Exception e)
            {
                MessageBox.Show(this, "Could not open " + file + "\r\n" + e.Message, Text);
            }
            SetChanged(false);
        }

        /// <summary>
        /// Names the new widget after its type with the first free number, such as Button1.
        /// </summary>
        private void AddWidget(string typeName)
        {
            IEmbeddedControl widget = _plugin.ControlByTypeName(typeName);
            var control = (Control)widget;
            var window = (Control)_window;
            int number = 1;
            while (window.Controls.ContainsKey(typeName + number))
                number++;
            widget.Settings.Name = typeName + number;
            // Mono cannot create the window of a control whose Text is null, as a new widget's is.
            if (control.Text == null)
                control.Text = "";
            window.Controls.Add(control);
            control.BringToFront();
            Select(widget);
            SetChanged(true);
        }

        /// <summary>
        /// A press selects the control; the grid shows where a drag leaves it, and a drag that
        /// moved or resized it marks the project changed. Out of the tab order, no widget takes
        /// the focus that a press gives the window.
        /// </summary>
        private void Hook(Control control)
        {
            control.TabStop = false;
            control.MouseDown += (sender, e) =>
            {
                _pressBounds = control.Bounds;
                Select((IEmbeddedControl)control);
            };
            control.MouseUp += (sender, e) =>
            {
                if (control.Bounds != _pressBounds)
                    SetChanged(true);
                _grid.Refresh();
            };
        }

        private void Select(IEmbeddedControl control)
        {
            ((Control)control).Focus();
            _grid.SelectedObject = control.Settings;
        }

        private void SetChanged(bool changed)
        {
            _plugin.ProjectChanged = changed;
            Text = _plugin.ProjectTypeName + " - " + (_file == null ? "Untitled" : Path.GetFileName(_file)) + (changed ? " *" : "");
        }
    }
}
