using System.Collections.Generic;
using System.Data;
using ZwSoft.ZwCAD.DatabaseServices;

namespace ZWGIS
{
    /// <summary>
    /// Shapes drawn by an import with their attributes; Holes keeps the rings drawn in each polygon's shell
    /// </summary>
    public class ZWGisDrawn : Dictionary<ObjectId, DataRow>
    {
        public Dictionary<ObjectId, ObjectIdCollection> Holes = new Dictionary<ObjectId, ObjectIdCollection>();
    }
}
