using GIS.Utils;
using Library;

namespace ZWGIS.SHP.Import
{
    /// <summary>
    /// Log of the shapefile import
    /// </summary>
    public class SHP_ImportLog : GisImport_Log
    {
        public SHP_ImportLog(Logger logger, string commandName) : base(logger, commandName)
        {
        }
    }
}
