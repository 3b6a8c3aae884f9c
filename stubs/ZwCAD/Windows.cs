// Stand-in for ZWCAD's ZwSoft.ZwCAD.Windows.PaletteSet: a tool window with a tab a palette.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ZwSoft.ZwCAD.Windows
{
    [Flags]
    public enum DockSides { None = 0, Left = 1, Right = 2, Top = 4, Bottom = 8 }

    [Flags]
    public enum PaletteSetStyles
    {
        ShowPropertiesMenu = 2, ShowAutoHideButton = 4, ShowCloseButton = 8, NameEditable = 16,
        ShowTabForSingle = 64, UsePaletteNameAsTitleForSingle = 128, Snappable = 32768
    }

    public enum PaletteSetTitleBarLocation { Left, Right }

    public enum StateEventIndex { Show, Hide, ThemeChange, ShowOnStartup }

    public class PaletteSetStateEventArgs : EventArgs
    {
        public StateEventIndex NewState { get; }

        public PaletteSetStateEventArgs(StateEventIndex newState)
        {
            NewState = newState;
        }
    }

    public delegate void PaletteSetStateEventHandler(object sender, PaletteSetStateEventArgs e);

    public class PaletteSet
    {
        private readonly Form _window;
        private readonly TabControl _tabs = new TabControl { Dock = DockStyle.Fill };

        public event PaletteSetStateEventHandler StateChanged;

        public PaletteSet(string name)
        {
            Name = name;
            _window = new Form { Text = name, FormBorderStyle = FormBorderStyle.SizableToolWindow, ShowInTaskbar = false, StartPosition = FormStartPosition.Manual, Location = new Point(0, 0) };
            _window.Controls.Add(_tabs);
            _window.FormClosing += (s, e) =>
            {
                if (e.CloseReason != CloseReason.UserClosing)
                    return;
                e.Cancel = true;
                Visible = false;
            };
        }

        public string Name { get; }
        /// <summary>
        /// Dock, DockEnabled, TitleBarLocation and Style are only stored in this stub and the
        /// window always floats; in ZWCAD they set docking and look.
        /// </summary>
        public DockSides DockEnabled { get; set; }
        public DockSides Dock { get; set; }
        public PaletteSetTitleBarLocation TitleBarLocation { get; set; }
        public PaletteSetStyles Style { get; set; }
        public Size Size { get => _window.Size; set => _window.Size = value; }
        public int Count => _tabs.TabPages.Count;

        public bool Visible
        {
            get => _window.Visible;
            set
            {
                if (value == _window.Visible)
                    return;
                _window.Visible = value;
                StateChanged?.Invoke(this, new PaletteSetStateEventArgs(value ? StateEventIndex.Show : StateEventIndex.Hide));
            }
        }

        /// <summary>
        /// The body is empty in this stub, so nothing changes; in ZWCAD this turns transparency of
        /// the palette set on or off.
        /// </summary>
        public void EnableTransparency(bool value)
        {
        }

        public void Add(string name, Control control)
        {
            TabPage page = new TabPage(name);
            control.Dock = DockStyle.Fill;
            page.Controls.Add(control);
            _tabs.TabPages.Add(page);
        }
    }
}
