/*
 * Reprojects one point between two coordinate systems by copying its X and Y into a two-element
 * array that DotSpatial reprojects in place.
 */
using DotSpatial.Projections;
using NetTopologySuite.Geometries;

namespace GIS.CRC
{
    public static class PointConverter
    {
        public static Point Convert(Point p, ProjectionInfo from, ProjectionInfo to)
        {
            double[] xy = { p.X, p.Y };
            Reproject.ReprojectPoints(xy, null, from, to, 0, 1);
            return new Point(xy[0], xy[1]);
        }
    }
}
