using DotSpatial.Projections;

namespace GML.OGC
{
    /// <summary>
    /// Uklad wspolrzednych zapisany tak jak w GML (urn:ogc:def:crs:EPSG::kod)
    /// </summary>
    public class CRS
    {
        public readonly ProjectionInfo Projection;

        public CRS(ProjectionInfo projection)
        {
            Projection = projection;
        }

        public string GmlValue
        {
            // For AuthorityCode 4326 this gives "urn:ogc:def:crs:EPSG::4326".
            get { return "urn:ogc:def:crs:EPSG::" + Projection.AuthorityCode; }
        }

        /// <summary>
        /// Reads "urn:ogc:def:crs:EPSG::4326" or "EPSG:4326"; Projection is null for an unknown code
        /// </summary>
        public static CRS ByGMLCode(string code)
        {
            // Only the text after the last ':' is read; a code without ':' is parsed whole, and a
            // non-numeric tail gives a null Projection.
            if (!int.TryParse(code.Substring(code.LastIndexOf(':') + 1), out int epsg))
                return new CRS(null);
            return new CRS(ProjectionInfo.FromEpsgCode(epsg));
        }
    }
}
