/*
 * Runs the WMS_Import command, whose whole work happens inside Init. After the licensed base
 * initialization, it opens the WMS import form with the server configuration, the maps folder, the
 * named projections, the active coordinate system, the image sizes from WMS_ImagesSizesRepo, the
 * module log set by ZWMS_Module.Initialize and the state from the previous run. Init returns OK
 * however the form is closed, so the empty evaluate and then finalize always follow; finalize only
 * closes the undo mark.
 */
using System.Collections.Generic;
using System.IO;

using Library;
using GIS;
using GIS.Dialog;

using WMS;

using ZWLibrary;
using ZwSoft.ZwCAD.Runtime;
using ZwSoft.ZwCAD.Colors;
using ZW_CRS;
using ZWGeo;

namespace ZWGeo
{
    public class WMS_Import_cmd : ZWGeo_cmd
    {
        private const string commandName = "WMS_Import";
        /// <summary>
        /// Static form state, null until the first run finishes. It is handed back to the form so
        /// settings persist between runs within the session.
        /// </summary>
        private static Gis_Import_dlg_state mem = null;

        override public string cmdname()
        {
            return commandName;
        }

        /// <summary>
        /// Starts the WMS import form
        /// </summary>
        [ZwSoft.ZwCAD.Runtime.CommandMethod("WMS_Import")]
        public static void Import()
        {
            WMS_Import_cmd wmsimp = new WMS_Import_cmd();
            if (wmsimp.Init() != ErrorStatus.OK)
                return;
            wmsimp.evaluate();
            wmsimp.finalize();
        }
        
        public static GisServers servers
        {
            get
            {
                return new WMS.WMSServers(
                    ZWGeoApp.Path() + @"Configuration/WMSServers.cfg",
                    ZWGeoApp.Path() + @"Configuration/Configurations.cfg",
                    ZWGeoApp.Path() + @"Configuration/");
            }
        }

        private string mapsPath
        {
            get {
                return ZWGeoApp.AppData + @"/Maps/";
            }
        }

        private List<int> sizes
        {
            get { return new ZWGIS.WMS.WMS_ImagesSizesRepo().Sizes(); }
        }

        public override ErrorStatus Init()
        {
            ErrorStatus es = base.Init();
            if (es != ErrorStatus.OK)
                return es;
            Projections projs = GIS.CRC.NamedProjections.Read(ZWGeoApp.NamedProjectionsPath);
            ZWGIS.WMS.ZWWMS_Import_Form form =
                new ZWGIS.WMS.ZWWMS_Import_Form(
                    new WMS_Text(),
                    servers, 
                    mapsPath, 
                    projs,
                    ZW_CRS.ActiveCRS.CRS,
                    sizes,
                    ZWMS.ZWMS_Module.Log,
                    mem);
            form.ShowDialog();
            mem = form.State;
            return ErrorStatus.OK;
        }

        private void evaluate()
        {
        }

        private void finalize()
        {
            Finalize();
        }
    }
}
