/*
 * Reads a GML file and, in one transaction on the active drawing's current space, adds entities
 * for each feature element. Each feature element goes on a layer named after its local name, and
 * the layer is created if it is missing. The code walks each feature for Point, LineString and
 * LinearRing elements and makes one entity per element. The coordinates come from their pos and
 * posList children as a flat list of numbers, paired into 2D points and swapped within each pair
 * when inverted is true.
 */
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using ZwSoft.ZwCAD.ApplicationServices;
using ZwSoft.ZwCAD.DatabaseServices;
using ZwSoft.ZwCAD.Geometry;

namespace ZWGIS
{
    /// <summary>
    /// Draws the features of a GML 3.2 feature collection into model space, each on the layer named
    /// after its type: points as points, line strings as polylines, polygon rings as closed polylines
    /// </summary>
    public class GML_Drawer : IWFSDrawer
    {
        private static readonly XNamespace wfs = "http://www.opengis.net/wfs/2.0";
        private static readonly XNamespace gml = "http://www.opengis.net/gml/3.2";

        public void Draw(string gmlPath, bool inverted)
        {
            Database db = Application.DocumentManager.MdiActiveDocument.Database;
            using (Transaction tr = db.TransactionManager.StartTransaction())
            {
                var space = (BlockTableRecord)tr.GetObject(db.CurrentSpaceId, OpenMode.ForWrite);
                var layers = (LayerTable)tr.GetObject(db.LayerTableId, OpenMode.ForWrite);
                // features of several types come in nested collections
                var features = XDocument.Load(gmlPath).Descendants(wfs + "member").SelectMany(m => m.Elements())
                    .Where(f => f.Name != wfs + "FeatureCollection");
                foreach (XElement feature in features)
                {
                    string layer = feature.Name.LocalName;
                    if (!layers.Has(layer))
                    {
                        var record = new LayerTableRecord { Name = layer };
                        layers.Add(record);
                        tr.AddNewlyCreatedDBObject(record, true);
                    }
                    // Descendants searches the whole feature, so a polygon gives one closed
                    // polyline per ring, exterior and interior alike, with nothing linking them,
                    // and a multi-geometry gives one entity per part.
                    foreach (XElement g in feature.Descendants().Where(e => e.Name == gml + "Point" || e.Name == gml + "LineString" || e.Name == gml + "LinearRing"))
                    {
                        Point2d[] points = coordinates(g, inverted);
                        Entity entity;
                        if (g.Name == gml + "Point")
                            entity = new DBPoint(new Point3d(points[0].X, points[0].Y, 0));
                        else
                        {
                            Polyline pl = new Polyline { Closed = g.Name == gml + "LinearRing" };
                            // GML rings repeat the first position as the last, and a closed
                            // polyline draws that closing edge itself, so the last point is
                            // skipped: a ring of 5 positions gives 4 vertices.
                            for (int i = 0; i < points.Length - (pl.Closed ? 1 : 0); i++)
                                pl.AddVertexAt(i, points[i], 0, 0, 0);
                            entity = pl;
                        }
                        entity.Layer = layer;
                        space.AppendEntity(entity);
                        tr.AddNewlyCreatedDBObject(entity, true);
                    }
                }
                // The single Commit after all features means an exception in any feature, such as
                // a number that fails to parse, leaves the transaction uncommitted.
                tr.Commit();
            }
        }

        private static Point2d[] coordinates(XElement geometry, bool inverted)
        {
            // Only direct pos and posList children are read; several pos elements are joined into
            // one list.
            string text = string.Join(" ", geometry.Elements().Where(e => e.Name == gml + "pos" || e.Name == gml + "posList").Select(e => e.Value));
            // Splitting on all whitespace handles posLists spread over lines, and InvariantCulture
            // reads "12.5" with a dot whatever the system locale.
            double[] v = text.Split(new[] { ' ', '\n', '\t', '\r' }, System.StringSplitOptions.RemoveEmptyEntries)
                .Select(s => double.Parse(s, CultureInfo.InvariantCulture)).ToArray();
            // There are v.Length / 2 pairs, so an odd trailing number is dropped. For example, "1
            // 2 3 4" gives (1,2),(3,4), or (2,1),(4,3) when inverted.
            return Enumerable.Range(0, v.Length / 2)
                .Select(i => inverted ? new Point2d(v[2 * i + 1], v[2 * i]) : new Point2d(v[2 * i], v[2 * i + 1])).ToArray();
        }
    }
}
