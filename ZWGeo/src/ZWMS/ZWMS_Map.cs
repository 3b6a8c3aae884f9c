/*
 * Base for map wrappers around a drawing object; it holds the object together with the caller's
 * log.
 */
using System;

using Library;
using GIS.Utils;
using ZwSoft.ZwCAD.EditorInput;
using ZwSoft.ZwCAD.DatabaseServices;
using ZwSoft.ZwCAD.ApplicationServices;
using ZwSoft.ZwCAD.Geometry;
using ZwSoft.ZwCAD.Colors;
using ZwSoft.ZwCAD.Internal;
using System.Windows.Forms;
using ZwSoft.ZwCAD.Runtime;
using WMS;
using ZwSoft.ZwCAD;

namespace ZWMS
{
    public class ZWMS_Map
    {
        protected DBObject _map;
        protected GisImport_Log _log;

        public ZWMS_Map(DBObject obj, ref GisImport_Log log)
        {
            _map = obj;
            _log = log;
        }

        /// <summary>
        /// Check if the map is still valid
        /// </summary>
        /// <returns>true if map has not been deleted or erased</returns>
        virtual public bool IsInitialized()
        {
            try
            {
                // A null object casts to null and fails the check below. A non-raster object
                // throws InvalidCastException and is treated as not a map. Only a raster image
                // carrying the ZWMS_Map_Marker mark counts; any other system exception is logged
                // and also gives false.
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
