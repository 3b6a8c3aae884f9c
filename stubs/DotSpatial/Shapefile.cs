// Stand-in for DotSpatial.Data.Shapefile: reading is handed on to NetTopologySuite.IO.Esri.Shapefile;
// the attributes come in a DataTable, a DataRow a feature.
using System.Collections.Generic;
using System.Data;
using System.Linq;
using NetTopologySuite.Geometries;

namespace DotSpatial.Data
{
    public class Feature
    {
        public Geometry Geometry { get; internal set; }
        public DataRow DataRow { get; internal set; }
    }

    public class Shapefile
    {
        public FeatureType FeatureType { get; private set; }
        public DataTable DataTable { get; } = new DataTable();
        public List<Feature> Features { get; } = new List<Feature>();

        public static Shapefile OpenFile(string path)
        {
            Shapefile sf = new Shapefile();
            foreach (var f in NetTopologySuite.IO.Esri.Shapefile.ReadAllFeatures(path))
            {
                foreach (string name in f.Attributes.GetNames().Where(n => !sf.DataTable.Columns.Contains(n)))
                    sf.DataTable.Columns.Add(name, typeof(object));
                DataRow row = sf.DataTable.NewRow();
                foreach (string name in f.Attributes.GetNames())
                    row[name] = f.Attributes[name];
                sf.DataTable.Rows.Add(row);
                sf.Features.Add(new Feature { Geometry = f.Geometry, DataRow = row });
            }
            // The type comes from the first feature's geometry, and is Unspecified for a file
            // without features; DotSpatial reads it from the shape type in the file header.
            Geometry first = sf.Features.FirstOrDefault()?.Geometry;
            sf.FeatureType = first is IPolygonal ? FeatureType.Polygon : first is ILineal ? FeatureType.Line
                : first is MultiPoint ? FeatureType.MultiPoint : first is Point ? FeatureType.Point : FeatureType.Unspecified;
            return sf;
        }
    }
}
