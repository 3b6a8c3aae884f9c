/*
 * Holds the palette set and adds pages of buttons to it; each button sends its command to the
 * active document as if it were typed. _panel must be set before any page is added.
 */
using System.Windows.Forms;
using Application = ZwSoft.ZwCAD.ApplicationServices.Application;
using ZwSoft.ZwCAD.Windows;

namespace ZWGIS
{
    public static class Gis_Module
    {
        public static PaletteSet _panel;

        /// <summary>
        /// Adds to the palette a page with a button a command
        /// </summary>
        internal static void AddCommandsPage(string name, bool enabled, params string[] commands)
        {
            FlowLayoutPanel page = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, Enabled = enabled };
            foreach (string command in commands)
            {
                Button b = new Button { Text = command, Width = 150 };
                // The trailing space ends the command on the command line. The active document is
                // looked up when the button is clicked, not when the page is built.
                b.Click += (s, e) => Application.DocumentManager.MdiActiveDocument.SendStringToExecute(command + " ", true, false, false);
                page.Controls.Add(b);
            }
            _panel.Add(name, page);
        }
    }
}
