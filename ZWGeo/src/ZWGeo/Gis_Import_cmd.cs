/*
 * Registers the Gis_Import command, which runs a new shapefile import with default options and a
 * libraries repository read from ZWGeoApp.LibrariesPath.
 */
using GIS.Shp;
using GIS.ViewModel;
using ZwSoft.ZwCAD.Runtime;

namespace ZWGeo
{
    /// <summary>
    /// The Gis_Import command: shapefile import
    /// </summary>
    public class Gis_Import_cmd : SHP_Import_cmd
    {
        [CommandMethod("Gis_Import")]
        public static void Import()
        {
            new Gis_Import_cmd().Run();
        }

        protected override SHP_Import_options createOptions()
        {
            return new SHP_Import_options();
        }

        protected override ILibrariesRepo LibrariesRepository { get; set; } = new LibrariesRepo(ZWGeoApp.LibrariesPath);
    }
}
