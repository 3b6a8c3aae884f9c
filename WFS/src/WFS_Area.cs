/*
 * Holds a rectangular area as a BBox plus its projection, built from two corner points. It turns
 * the area into the comma-separated BBOX value of a WFS GetFeature query, swaps axes on request
 * and reports whether it is complete.
 */
using DotSpatial.Projections;
using GML.OGC;
using Library;
using NetTopologySuite.Geometries;
using System.Globalization;
using Point = NetTopologySuite.Geometries.Point;

namespace WFS
{
    public class WFS_Area
    {
        public BBox BBox;
        public readonly ProjectionInfo Crc;

        /// <summary>
        /// A null p1 leaves BBox and Crc null, so IsValid returns false.
        /// </summary>
        public WFS_Area(Point p1, Point p2, ProjectionInfo crc)
        {
            if (p1 == null) return;
            BBox = new BBox(new Library.Point(p1.X, p1.Y, 0), new Library.Point(p2.X, p2.Y, 0));
            Crc = crc;
        }
        /// <summary>
        /// Uses six decimals, a dot and no grouping whatever the culture: corners (12.5, 48) give
        /// "12.500000,48.000000,..." followed by the CRS in its GML form.
        /// </summary>
        public override string ToString()
        {
            NumberFormatInfo formatter = new NumberFormatInfo
            {
                NumberDecimalSeparator = ".",
                NumberDecimalDigits = 6,
                NumberGroupSeparator = ""
            };

            string sminx = string.Format(formatter, "{0:N}", BBox.Min.X);
            string sminy = string.Format(formatter, "{0:N}", BBox.Min.Y);
            string smaxx = string.Format(formatter, "{0:N}", BBox.Max.X);
            string smaxy = string.Format(formatter, "{0:N}", BBox.Max.Y);

            var crc = new CRS(Crc);
            return sminx + "," + sminy + "," + smaxx + "," + smaxy + "," + crc.GmlValue;
        }

        public Point Min
        {
            get { return new Point(BBox.Min.X, BBox.Min.Y, 0); }
        }
        public Point Max
        {
            get { return new Point(BBox.Max.X, BBox.Max.Y, 0); }
        }

        internal bool IsValid()
        {
            if (BBox == null) return false;
            if (BBox.IsNull()) return false;
            if (Crc == null) return false;
            return true;
        }

        /// <summary>
        /// Swaps X and Y of both corners and keeps the CRS.
        /// </summary>
        public WFS_Area Inverted()
        {
            return new WFS_Area(new Point(Min.Y, Min.X), new Point(Max.Y, Max.X), Crc);
        }
    }
}
