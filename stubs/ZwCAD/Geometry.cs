// Stand-in for ZWCAD's ZwSoft.ZwCAD.Geometry: only the members ZWGeo calls.
namespace ZwSoft.ZwCAD.Geometry
{
    public struct Point3d
    {
        public double X { get; }
        public double Y { get; }
        public double Z { get; }

        public Point3d(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public override string ToString()
        {
            return "(" + X + "," + Y + "," + Z + ")";
        }
    }

    public struct Extents3d
    {
        public Point3d MinPoint { get; }
        public Point3d MaxPoint { get; }

        public Extents3d(Point3d min, Point3d max)
        {
            MinPoint = min;
            MaxPoint = max;
        }
    }
}

namespace ZwSoft.ZwCAD.Geometry
{
    public struct Point2d
    {
        public double X { get; }
        public double Y { get; }

        public Point2d(double x, double y)
        {
            X = x;
            Y = y;
        }
    }

    public struct Vector3d
    {
        public double X { get; }
        public double Y { get; }
        public double Z { get; }

        public Vector3d(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }
    }

    public struct CoordinateSystem3d
    {
        public Point3d Origin { get; }
        public Vector3d Xaxis { get; }
        public Vector3d Yaxis { get; }

        public CoordinateSystem3d(Point3d origin, Vector3d xAxis, Vector3d yAxis)
        {
            Origin = origin;
            Xaxis = xAxis;
            Yaxis = yAxis;
        }
    }
}
