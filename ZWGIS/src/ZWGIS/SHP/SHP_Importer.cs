/*
 * Opens a shapefile with Initialize, then Evaluate draws every feature into the current space in
 * one transaction. Coordinates are converted from the options' projection into the active
 * drawing's. Initialize must succeed and Options must be set before Evaluate runs. For each shape,
 * the first entity becomes its key in Drawn with the feature's attribute row, and the remaining
 * entities (a polygon's holes) are stored under that key for later decorators.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using DotSpatial.Data;
using DotSpatial.Projections;
using GIS.CRC;
using GIS.ViewModel;
using NetTopologySuite.Geometries;
using ZwSoft.ZwCAD.ApplicationServices;
using ZwSoft.ZwCAD.DatabaseServices;
using ZwSoft.ZwCAD.Geometry;
using ZwSoft.ZwCAD.Runtime;
using ZWGIS.SHP.Import;
using ZW_CRS;
using Point = NetTopologySuite.Geometries.Point;
using Polyline = ZwSoft.ZwCAD.DatabaseServices.Polyline;

namespace ZWGIS
{
    /// <summary>
    /// Draws the shapes of a shapefile into model space (points, polylines, polygon rings as closed polylines),
    /// moved from the options' coordinate system into the drawing's; Drawn keeps each shape with its attributes
    /// </summary>
    public class SHP_Importer
    {
        private string _path;
        private SHP_ImportLog _log;
        public SHP_Import_options Options;
        public Shapefile sf;
        public ZWGisDrawn Drawn = new ZWGisDrawn();

        public SHP_Importer(string path, SHP_ImportLog log)
        {
            _path = path;
            _log = log;
        }

        public ErrorStatus Initialize()
        {
            if (!File.Exists(_path))
            {
                _log.Print("file not found: " + _path);
                return ErrorStatus.FileNotFound;
            }
            try
            {
                sf = Shapefile.OpenFile(_path);
            }
            catch (Exception e)
            {
                // Any failure to open is logged and reported only as InvalidInput.
                _log.Exception(e);
                return ErrorStatus.InvalidInput;
            }
            return ErrorStatus.OK;
        }

        public void Evaluate()
        {
            Database db = Application.DocumentManager.MdiActiveDocument.Database;
            using (Transaction tr = db.TransactionManager.StartTransaction())
            {
                var space = (BlockTableRecord)tr.GetObject(db.CurrentSpaceId, OpenMode.ForWrite);
                foreach (Feature f in sf.Features)
                    foreach (Entity[] shape in shapes(f.Geometry))
                    {
                        ObjectIdCollection ids = new ObjectIdCollection();
                        foreach (Entity e in shape)
                        {
                            ids.Add(space.AppendEntity(e));
                            tr.AddNewlyCreatedDBObject(e, true);
                        }
                        // The first entity is the point, line or shell; removing it leaves only
                        // the holes, so points and lines get an empty collection.
                        ObjectId id = ids[0];
                        ids.RemoveAt(0);
                        // A multipart feature gives several keys that share the same DataRow.
                        Drawn[id] = f.DataRow;
                        Drawn.Holes[id] = ids;
                    }
                tr.Commit();
            }
            // The count is of shapes, not features; for example, a two-part multipolygon adds two.
            _log.Print(Drawn.Count + " shapes drawn from " + _path);
        }

        /// <summary>
        /// Entities of each part of a geometry: a polygon's shell first, then its holes
        /// </summary>
        private IEnumerable<Entity[]> shapes(Geometry g)
        {
            // Single geometries report one part (themselves), so one loop covers both simple and
            // multi geometries. Part types not matched below yield nothing.
            for (int i = 0; i < g.NumGeometries; i++)
            {
                Geometry part = g.GetGeometryN(i);
                // A point becomes a DBPoint at Z 0, and a line string becomes an open polyline.
                if (part is Point p)
                    yield return new Entity[] { new DBPoint(new Point3d(convert(p.Coordinate).X, convert(p.Coordinate).Y, 0)) };
                else if (part is LineString line)
                    yield return new Entity[] { polyline(line.Coordinates, false) };
                else if (part is Polygon polygon)
                    yield return new[] { polygon.Shell }.Concat(polygon.Holes)
                        .Select(ring => (Entity)polyline(ring.Coordinates.Take(ring.Coordinates.Length - 1).ToArray(), true)).ToArray();
            }
        }

        /// <summary>
        /// Adds the vertices in order with zero bulge and width. Polygon rings arrive without their
        /// repeated closing coordinate, so a square's 5 ring coordinates become 4 vertices, and
        /// Closed joins the last one back to the first.
        /// </summary>
        private Polyline polyline(Coordinate[] coordinates, bool closed)
        {
            Polyline pl = new Polyline { Closed = closed };
            for (int i = 0; i < coordinates.Length; i++)
                pl.AddVertexAt(i, convert(coordinates[i]), 0, 0, 0);
            return pl;
        }

        private Point2d convert(Coordinate c)
        {
            ProjectionInfo from = Options.Projection, to = ActiveCRS.CRS;
            // Coordinates pass through unchanged when either system is unknown or both share an
            // authority code.
            if (from == null || to == null || from.AuthorityCode == to.AuthorityCode)
                return new Point2d(c.X, c.Y);
            Point p = PointConverter.Convert(new Point(c.X, c.Y), from, to);
            return new Point2d(p.X, p.Y);
        }
    }
}
