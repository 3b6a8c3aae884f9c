/*
 * Axis-aligned rectangle given by two corners; IsNull counts a missing corner, or two corners
 * equal in both X and Y, as empty, and IsValid also rejects null.
 */
namespace Library
{
    /// <summary>
    /// prostokat ograniczajacy (min, max)
    /// </summary>
    public class BBox
    {
        public Point Min;
        public Point Max;

        public BBox(Point min, Point max)
        {
            Min = min;
            Max = max;
        }

        public bool IsNull()
        {
            if (Min == null || Max == null)
                return true;
            return Min.X == Max.X && Min.Y == Max.Y;
        }

        public static bool IsValid(BBox bbox)
        {
            if (bbox == null)
                return false;
            return !bbox.IsNull();
        }
    }
}
