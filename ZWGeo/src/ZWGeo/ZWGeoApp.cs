/*
 * Entry point that ZWCAD calls on load and unload, plus static paths built from the plug-in folder
 * and the roaming application-data folder. Initialize first reads the saved panel-disabled flag,
 * then sets the WFS drawer type and starts the ZWMS module. It shows the panel only after that,
 * because the panel consults the flag. Terminate stops the module and writes the flag back.
 */
using System;
using System.IO;
using System.Reflection;
using ZwSoft.ZwCAD.Runtime;

[assembly: ExtensionApplication(typeof(ZWGeo.ZWGeoApp))]

namespace ZWGeo
{
    public class ZWGeoApp : IExtensionApplication
    {
        public static string ApplicationName { get { return "ZWGis"; } }

        public static string Version { get { return "2026"; } }

        public static string AppData
        {
            get
            {
                return
                    System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) +
                    @"/Szansa/" + ApplicationName + "/" + Version;
            }
        }
        
        public static string NamedProjectionsPath { get { return Path() + @"Configuration/Projections.cfg"; } }

        public static string PrjFilesPath { get { return Path() + @"Projections"; } }

        public static string LibrariesPath { get { return Path() + @"ZWMaps/"; } }

        /// <summary>
        /// Start of the plug-in, called by ZWCAD when it loads ZWGeo.dll
        /// </summary>
        public void Initialize()
        {
            ZWGeo_Panel_mem.Initialize();
            Import_cmd.drawerType = typeof(ZWGIS.GML_Drawer);
            ZWMS.ZWMS_Module.Initialize(new ZWGeo_Txt(), new GIS.Utils.GisImport_Log(new ZWLibrary.Logger_Command(), "ZWMS"));
            ZWGeo_Panel.Initialize();
        }

        public void Terminate()
        {
            ZWMS.ZWMS_Module.Terminate();
            ZWGeo_Panel_mem.Terminate();
        }

        internal static string Path()
        {
            // Ends with a slash so callers can append relative names directly, as with
            // "Configuration/Projections.cfg".
            return System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "/";
        }
    }
}
