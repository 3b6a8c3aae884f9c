/*
 * Tags raster images with extended data under the ZWMS application name and tests for that tag.
 * Mark first registers the name in the image's drawing, in a transaction of its own, because
 * extended data under an unregistered name is refused; the image therefore has to be in a database
 * already.
 */
using System.Linq;
using ZwSoft.ZwCAD.DatabaseServices;

namespace ZWMS
{
    /// <summary>
    /// Marks a raster image as a map inserted by WMS_Import (extended data of the ZWMS application,
    /// registered in the drawing first)
    /// </summary>
    public static class ZWMS_Map_Marker
    {
        private const string APP = "ZWMS";

        public static void Mark(RasterImage img)
        {
            using (Transaction tr = img.Database.TransactionManager.StartTransaction())
            {
                var apps = (RegAppTable)tr.GetObject(img.Database.RegAppTableId, OpenMode.ForWrite);
                if (!apps.Has(APP))
                {
                    var app = new RegAppTableRecord { Name = APP };
                    apps.Add(app);
                    tr.AddNewlyCreatedDBObject(app, true);
                }
                tr.Commit();
            }
            img.XData = new ResultBuffer(new TypedValue((int)DxfCode.ExtendedDataRegAppName, APP), new TypedValue((int)DxfCode.ExtendedDataAsciiString, "map"));
        }

        public static bool IsMarked(RasterImage img)
        {
            TypedValue[] values = img.XData?.AsArray();
            // Any value carrying the application name counts; the "map" string that follows it is
            // not checked.
            return values != null && values.Any(v => v.TypeCode == (int)DxfCode.ExtendedDataRegAppName && APP.Equals(v.Value));
        }
    }
}
