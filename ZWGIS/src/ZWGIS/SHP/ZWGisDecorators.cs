using System.Collections.Generic;
using System.Data;
using ZwSoft.ZwCAD.ApplicationServices;
using ZwSoft.ZwCAD.DatabaseServices;

namespace ZWGIS
{
    /// <summary>
    /// Decorators run in turn over the entities an import has drawn
    /// </summary>
    public class ZWGisDecorators : List<ZWGisDecorator>
    {
        private ZWGisDrawn _drawn;

        public ZWGisDecorators(ZWGisDrawn drawn)
        {
            _drawn = drawn;
        }

        /// <summary>
        /// adds the decorator; null (an option not chosen) is left out
        /// </summary>
        public new void Add(ZWGisDecorator decorator)
        {
            if (decorator != null)
                base.Add(decorator);
        }

        public void Evaluate()
        {
            Database db = Application.DocumentManager.MdiActiveDocument.Database;
            using (Transaction tr = db.TransactionManager.StartTransaction())
            {
                foreach (ZWGisDecorator decorator in this)
                    foreach (KeyValuePair<ObjectId, DataRow> drawn in _drawn)
                    {
                        Entity shape = (Entity)tr.GetObject(drawn.Key, OpenMode.ForWrite);
                        ObjectIdCollection holes = _drawn.Holes[drawn.Key];
                        decorator.Decorate(tr, shape, drawn.Value, holes);
                        // holes stay on the layer of their shell
                        foreach (ObjectId hole in holes)
                            ((Entity)tr.GetObject(hole, OpenMode.ForWrite)).Layer = shape.Layer;
                    }
                tr.Commit();
            }
        }
    }
}
