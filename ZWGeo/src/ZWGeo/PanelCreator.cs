/*
 * Builds and shows the plug-in's palette set. It is a new PaletteSet named after the application,
 * dockable left or right and docked left, with its title bar on the right. Snapping, renaming, the
 * properties menu, auto-hide and the close button are enabled, transparency is on and the size is
 * 350 by 500.
 */
using ZwSoft.ZwCAD.Windows;
using ZwSoft.ZwCAD;
using System.Drawing;

namespace ZWGeo
{
    class PanelCreator
    {
        protected string applicationName;

        public PanelCreator(string applicationName)
        {
            this.applicationName = applicationName;
        }

        internal virtual void Create(ref PaletteSet panel)
        {
            panel = new PaletteSet(applicationName);
            panel.DockEnabled = DockSides.Left | DockSides.Right;
            panel.Dock = DockSides.Left;
            panel.TitleBarLocation = PaletteSetTitleBarLocation.Right;
            panel.Style = PaletteSetStyles.UsePaletteNameAsTitleForSingle
                | PaletteSetStyles.Snappable
                | PaletteSetStyles.NameEditable
                | PaletteSetStyles.ShowPropertiesMenu 
                | PaletteSetStyles.ShowAutoHideButton 
                | PaletteSetStyles.ShowCloseButton;
            panel.EnableTransparency(true);
            panel.Size = new System.Drawing.Size(350, 500);

            panel.Visible = true;
            panel.Dock = DockSides.Left;
        }
    }
}
