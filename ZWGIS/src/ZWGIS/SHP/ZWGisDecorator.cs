using System.Data;
using ZwSoft.ZwCAD.Colors;
using ZwSoft.ZwCAD.DatabaseServices;

namespace ZWGIS
{
    /// <summary>
    /// Changes or adds to a shape drawn by an import, given its attributes and the holes drawn in it
    /// </summary>
    public abstract class ZWGisDecorator
    {
        public abstract void Decorate(Transaction tr, Entity entity, DataRow attributes, ObjectIdCollection holes);

        protected static void setLayer(Transaction tr, Entity entity, string name, Color color)
        {
            var layers = (LayerTable)tr.GetObject(entity.Database.LayerTableId, OpenMode.ForWrite);
            // A layer is created only when it is missing, so an existing layer keeps its colour. A
            // null color leaves the new layer's default.
            if (!layers.Has(name))
            {
                var layer = new LayerTableRecord { Name = name };
                if (color != null)
                    layer.Color = color;
                layers.Add(layer);
                tr.AddNewlyCreatedDBObject(layer, true);
            }
            entity.Layer = name;
        }

        /// <summary>
        /// Adds an entity on the layer of the decorated one
        /// </summary>
        protected static void append(Transaction tr, Entity decorated, Entity added)
        {
            // The entity goes into the database's current space, whatever space holds the
            // decorated entity. It only persists if tr is committed.
            added.Layer = decorated.Layer;
            ((BlockTableRecord)tr.GetObject(decorated.Database.CurrentSpaceId, OpenMode.ForWrite)).AppendEntity(added);
            tr.AddNewlyCreatedDBObject(added, true);
        }
    }
}
