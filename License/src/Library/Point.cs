/*
 * Point with X, Y and Z coordinates, all set by the constructor.
 */
namespace Library
{
    public class Point
    {
        public double X;
        public double Y;
        public double Z;

        public Point(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }
    }
}
