/*
 * Extension method that opens the image's definition for write inside the caller's transaction,
 * then unloads and erases it. The caller must commit for the erase to persist.
 */
using ZwSoft.ZwCAD.DatabaseServices;
using Rectangle3d = ZwSoft.ZwCAD.Geometry.Extents3d;

namespace ZWMS
{
    public static class RasterDef_Extender
    {
        public static ZwSoft.ZwCAD.Runtime.ErrorStatus PurgeDefinition(this RasterImage img, Transaction tr)
        {
            RasterImageDef def = tr.GetObject(img.ImageDefId, OpenMode.ForWrite) as RasterImageDef;
            def.Unload(true);
            def.Erase();
            return ZwSoft.ZwCAD.Runtime.ErrorStatus.OK;
        }
    }
}
