/*
 * Deletes from disk the image file behind a marked raster image, leaving the drawing unchanged.
 * Erase first repeats the marker check, then reads the path through ImagePath. It returns
 * NotInitializedYet, InvalidInput for an empty path, FileNotFound, or OK after deleting the file.
 */
using System;
using System.IO;

using Library;
using GIS.Utils;

using ZwSoft.ZwCAD.Runtime;
using ZwSoft.ZwCAD.DatabaseServices;
using ZwSoft.ZwCAD.Geometry;

namespace ZWMS
{
    class ZWMS_MapDef_Eraser : ZWMS_Map
    {
        private ZWMS_MapDef_Eraser(DBObject obj, ref GisImport_Log log)
            :
            base(obj, ref log)
        {}

        private string ImagePath
        {
            get
            {
                // Opens its own transaction on the active document's database and commits it after
                // reading ActiveFileName.
                using (Transaction tr =
                    ZwSoft.ZwCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument
                    .Database.TransactionManager.StartTransaction())
                {
                    RasterImage img = _map as RasterImage;
                    // An object that is not a raster image gives an empty path, which Erase
                    // reports as InvalidInput. The transaction is then disposed without a commit,
                    // which changes nothing because it only read.
                    if (img == null)
                        return "";
                    RasterImageDef def = tr.GetObject(img.ImageDefId, OpenMode.ForRead) as RasterImageDef;
                    string path = def.ActiveFileName;
                    tr.Commit();
                    return path;
                }
            }
        }

        /// <summary>
        /// Erase RasterImage and underlying ZWMS_Map object
        /// </summary>
        public ErrorStatus Erase()
        {
            if (!IsInitialized())
                return ErrorStatus.NotInitializedYet;
            string path = ImagePath;
            if (String.IsNullOrEmpty(path))
                return ErrorStatus.InvalidInput;
            if (!File.Exists(path))
                return ErrorStatus.FileNotFound;
            File.Delete(path);
            return ErrorStatus.OK;
        }

        override public bool IsInitialized()
        {
            // Same check as ZWMS_Map.IsInitialized.
            try
            {
                RasterImage img = (RasterImage)_map;
                if (img == null)
                    return false;
                if (!ZWMS_Map_Marker.IsMarked(img))
                    return false;
                return true;
            }
            catch (System.InvalidCastException)
            {
                return false;
            }
            catch (System.SystemException e)
            {
                _log.Exception(e);
                return false;
            }
        }
    }
}
