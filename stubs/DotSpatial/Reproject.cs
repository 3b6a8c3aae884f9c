// Stand-in for DotSpatial.Projections.Reproject: hands the transformation on to ProjNET.
using ProjNet.CoordinateSystems.Transformations;

namespace DotSpatial.Projections
{
    public static class Reproject
    {
        /// <summary>xy holds x,y pairs (x = longitude for geographic systems), changed in place</summary>
        public static void ReprojectPoints(double[] xy, double[] z, ProjectionInfo source, ProjectionInfo dest, int startIndex, int numPoints)
        {
            var transform = new CoordinateTransformationFactory().CreateFromCoordinateSystems(source.CoordinateSystem, dest.CoordinateSystem).MathTransform;
            // z is ignored here, while DotSpatial uses it in datum shifts.
            for (int i = startIndex; i < startIndex + numPoints; i++)
            {
                double x = xy[2 * i], y = xy[2 * i + 1];
                transform.Transform(ref x, ref y);
                xy[2 * i] = x;
                xy[2 * i + 1] = y;
            }
        }
    }
}
