using System.Data;
using ZwSoft.ZwCAD.DatabaseServices;
using ZwSoft.ZwCAD.Geometry;

namespace ZWGIS
{
    /// <summary>
    /// Writes the value of a field as a text in the middle of each shape
    /// </summary>
    public class SHP_Importer_LabelingDecorator : ZWGisDecorator
    {
        private string _field;

        public SHP_Importer_LabelingDecorator(string field)
        {
            _field = field;
        }

        public override void Decorate(Transaction tr, Entity entity, DataRow attributes, ObjectIdCollection holes)
        {
            Extents3d ext = entity.GeometricExtents;
            Point3d middle = new Point3d((ext.MinPoint.X + ext.MaxPoint.X) / 2, (ext.MinPoint.Y + ext.MaxPoint.Y) / 2, 0);
            append(tr, entity, new DBText { TextString = attributes[_field].ToString(), Position = middle, Height = 2.5 });
        }
    }
}
