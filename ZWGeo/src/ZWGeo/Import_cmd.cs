/*
 * Runs the WFS_Import command. After the base initialization succeeds, it creates a drawer from
 * the static drawerType by reflection. It then opens the WFS import form with the server
 * configuration, the named projections, the active coordinate system, a text-file log and the form
 * state kept from the previous run. When the form closes, its state is saved in the static mem, so
 * the next run reopens with the same settings.
 */
using System;
using System.IO;
using System.Windows.Forms;

using Library;
using ZWLibrary;

using ZwSoft.ZwCAD.DatabaseServices;
using ZwSoft.ZwCAD.ApplicationServices;

using GIS;
using GIS.Dialog;
using GIS.Utils;

using ZwSoft.ZwCAD.Runtime;
using ZwSoft.ZwCAD.EditorInput;
using ZwSoft.ZwCAD.Geometry;

using ZW_CRS;


using Rectangle3d = ZwSoft.ZwCAD.Geometry.Extents3d;
using ZWGeo;
using ZWGIS;

namespace ZWGeo
{
    class Import_cmd : Gis_cmd
    {
        private GisServers servers
        {
            get
            {
                // A new WFSServers is built on every access from the server list, the shared
                // configurations file and the configuration folder under the plug-in directory.
                return new WFS.WFSServers(
                    ZWGeoApp.Path() + @"Configuration/WFSServers.cfg",
                    ZWGeoApp.Path() + @"Configuration/Configurations.cfg",
                    ZWGeoApp.Path() + @"Configuration/");
            }
        }
        private const string commandName = "WFS_Import";
        /// <summary>
        /// ZWGeoApp.Initialize sets this to GML_Drawer. Because evaluate creates it with
        /// Activator.CreateInstance and casts the result to IWFSDrawer, any type stored here needs
        /// a parameterless constructor and must implement that interface.
        /// </summary>
        public static Type drawerType;
        public static bool isPremium;
        private static Gis_Import_dlg_state mem = null;

        override public string cmdname()
        {
            return commandName;
        }

        /// <summary>
        /// Tis initializes the command, must be run by application,
        /// to which the commnad is added
        /// </summary>
        [ZwSoft.ZwCAD.Runtime.CommandMethod("WFS_Import")]
        public static void GML_Import()
        {
            Import_cmd gml_im = new Import_cmd();
            if (gml_im.initialize() != ZwSoft.ZwCAD.Runtime.ErrorStatus.OK)
                return;
            gml_im.evaluate();
        }

        private void evaluate()
        {
            IWFSDrawer wfsDrawer = (IWFSDrawer)Activator.CreateInstance(drawerType);
            ZWGIS.WFS.ZWWFS_Import_Form form =
                new ZWGIS.WFS.ZWWFS_Import_Form(
                    new ZWGis_Text(),
                    servers, 
                    GIS.CRC.NamedProjections.Read(ZWGeoApp.NamedProjectionsPath),
                    ActiveCRS.CRS,
                    new GisImport_Log(newLog(), commandName),
                    mem,
                    ZWGeoApp.AppData + @"/Maps/",
                    wfsDrawer,
                    isPremium);

            form.ShowDialog();
            // The state is saved however the dialog was closed.
            mem = form.State;
        }

        #region logging
        private string logPath
        {
            get
            {
                return ZWGeoApp.AppData + @"/WFSImport.log";
            }
        }

        private Logger newLog()
        {
            return new Logger_TxtFile(logPath);
        }
        #endregion
    }
}
