// Stand-in for DotSpatial.Data.FeatureType.
namespace DotSpatial.Data
{
    public enum FeatureType
    {
        Unspecified,
        Point,
        Line,
        Polygon,
        MultiPoint
    }
}
