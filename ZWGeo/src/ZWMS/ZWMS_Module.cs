using ZwSoft.ZwCAD.Runtime;
using ZwSoft.ZwCAD.ApplicationServices;
using ZwSoft.ZwCAD.EditorInput;
using ZwSoft.ZwCAD.Windows;

using WMS;

using Library;

using Rectangle3d = ZwSoft.ZwCAD.Geometry.Extents3d;

namespace ZWMS
{
    public class ZWMS_Module
    {
        public static PaletteSet _panel;
        public static GIS.Utils.GisImport_Log Log;

        /// <summary>
        /// Initializes the module (module is an library, a part of soft)
        /// </summary>
        /// <param name="txts">module's texts provider</param>
        public static void Initialize(Library.ITextProvider txts, GIS.Utils.GisImport_Log log)
        {
            // Log must be set before the reactor starts.
            Log = log;
            EraseMaps_Reactor.Initialize(txts, log);
            // Sends WMS output to the ZWLibrary printer.
            WMSPrinter._printer = new ZWMS_Printer();
        }

        public static void Terminate()
        {
            // Only the erase reactor is torn down; Log and the printer stay assigned.
            EraseMaps_Reactor.Terminate();
        }

        /// <summary>
        /// This method should be run by application when 
        /// document is opened
        /// </summary>
        public static void DocumentActivated()
        {
        }
    }
}
