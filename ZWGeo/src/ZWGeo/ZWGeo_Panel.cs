/*
 * Keeps a single palette set for the plug-in and remembers across sessions whether the user closed
 * it. ZWGeo_Panel.Initialize does nothing while the flag is set, reshows an existing set, or
 * creates one and subscribes to its state changes; hiding the set sets the flag. ZWGeo_Panel_mem
 * reads the flag from a user environment variable at load and writes it back at unload.
 */
using System;

using ZwSoft.ZwCAD.Runtime;
using ZwSoft.ZwCAD.ApplicationServices;

using Library;
using ZWLibrary;
using ZWGeo;

using ZwSoft.ZwCAD.Windows;
using ZwSoft.ZwCAD;

using System.IO;

using ZWGIS;

namespace ZWGeo
{
    public class ZWGeo_Panel
    {
        private static PaletteSet _panel;

        public static ref PaletteSet panel()
        {
            return ref _panel;
        }

        public ZWGeo_Panel()
        {
            if (_panel == null)
            {
                Initialize();
            }
        }

		public static void Initialize()
		{
            if (ZWGeo_Panel_mem.IsDisabled)
                return;

			if (_panel != null)
			{
				_panel.Visible = true;
				return;
			}
			new ZWGeoPanelCreator(ZWGeoApp.ApplicationName).Create(ref _panel);
            // The handler is subscribed only when the set is created, so it is attached once.
            _panel.StateChanged += OnPaletteClose;
        }

		private static void OnPaletteClose(object sender, PaletteSetStateEventArgs e)
		{
			if (e.NewState == StateEventIndex.Hide)
            {
                ZWGeo_Panel_mem.Disable();
            }
		}
    } 

    class ZWGeo_Panel_mem
    {
        private static bool _isDisabled = false;

        public static bool IsDisabled { get { return _isDisabled; } }

        internal static void Disable()
        {
            _isDisabled = true;
        }

        internal static void Enable()
        {
            _isDisabled = false;
        }

        private static string DISABLED_MEM_NAME = "ZWGeo_Panel_disabled";
        private static string DISABLED_MEM_SIGN = "+";

        public static void Initialize()
        {
            _isDisabled = false;
            string v = Environment.GetEnvironmentVariable(DISABLED_MEM_NAME, EnvironmentVariableTarget.User);
            // Only the exact value "+" means disabled; a missing or different value leaves the
            // panel enabled.
            if (!String.IsNullOrEmpty(v) && v.Equals(DISABLED_MEM_SIGN))
                _isDisabled = true;
        }

        public static void Terminate()
        {
            string v = "";
            if (_isDisabled)
                v = DISABLED_MEM_SIGN;
            // When the panel is enabled, the empty value removes the user variable, as
            // Environment.SetEnvironmentVariable does for an empty value.
            Environment.SetEnvironmentVariable(DISABLED_MEM_NAME, v, EnvironmentVariableTarget.User);
        }
    }
}
