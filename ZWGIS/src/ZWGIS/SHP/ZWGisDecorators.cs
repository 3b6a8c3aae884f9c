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
        private Dictionary<ObjectId, DataRow> _drawn;

        public ZWGisDecorators(Dictionary<ObjectId, DataRow> drawn)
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
                        decorator.Decorate(tr, (Entity)tr.GetObject(drawn.Key, OpenMode.ForWrite), drawn.Value);
                tr.Commit();
            }
        }
    }
}
