// Stand-in for DotSpatial.Projections.ProjectionInfo: a coordinate system known by its EPSG code.
// The definitions are a small table of the codes the project's files and servers use; the
// coordinate work is handed on to ProjNET.
using System.Collections.Generic;
using ProjNet.CoordinateSystems;

namespace DotSpatial.Projections
{
    public class ProjectionInfo
    {
        private static readonly Dictionary<int, string> wkt = new Dictionary<int, string>
        {
            { 2180, "PROJCS[\"ETRF2000-PL / CS92\",GEOGCS[\"ETRF2000-PL\",DATUM[\"ETRF2000_Poland\",SPHEROID[\"GRS 1980\",6378137,298.257222101],TOWGS84[0,0,0,0,0,0,0]],PRIMEM[\"Greenwich\",0],UNIT[\"degree\",0.0174532925199433]],PROJECTION[\"Transverse_Mercator\"],PARAMETER[\"latitude_of_origin\",0],PARAMETER[\"central_meridian\",19],PARAMETER[\"scale_factor\",0.9993],PARAMETER[\"false_easting\",500000],PARAMETER[\"false_northing\",-5300000],UNIT[\"metre\",1],AUTHORITY[\"EPSG\",\"2180\"]]" },
        };

        public int AuthorityCode { get; private set; }

        public string Name { get; set; }

        internal CoordinateSystem CoordinateSystem { get; private set; }

        /// <summary>null for a code outside the table</summary>
        public static ProjectionInfo FromEpsgCode(int code)
        {
            CoordinateSystem cs;
            if (code == 4326)
                cs = GeographicCoordinateSystem.WGS84;
            else if (code == 3857)
                cs = ProjectedCoordinateSystem.WebMercator;
            else if (wkt.ContainsKey(code))
                cs = new CoordinateSystemFactory().CreateFromWkt(wkt[code]);
            else
                return null;
            return new ProjectionInfo { AuthorityCode = code, Name = "EPSG:" + code, CoordinateSystem = cs };
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
