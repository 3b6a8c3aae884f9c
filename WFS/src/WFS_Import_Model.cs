/*
 * Keeps the capabilities response for the import dialog and supplies its default and offered
 * projections to the base model. It also names download files and converts areas between
 * projections.
 */
using DotSpatial.Projections;
using GIS;
using GIS.CRC;
using GIS.Model;
using Library;
using NetTopologySuite.Geometries;
using System;
using System.Collections.Generic;
using System.IO;
using Point = NetTopologySuite.Geometries.Point;

namespace WFS
{
    public class WFS_Import_Model: Gis_Import_Model
    {
        public WFS_Capabilities_Response Response;
        public WFS_Import_Model(ProjectionInfo activeProjection, string mapsPath) : base(activeProjection)
        {
            MapsPath = mapsPath;
        }

        protected override ProjectionInfo ResponseDefaultCRS => Response.DefaultCRS;
        protected override List<string> ResponseCRSs => Response.CRSs;

        /// <summary>
        /// MapsPath is joined by plain concatenation, so it needs a trailing separator: C:\maps\
        /// with the random name k3j2a9x1.q0z gives C:\maps\k3j2a9x1.xml.
        /// </summary>
        public string RandomPath
        {
            get
            {
                string name = Path.GetRandomFileName();
                return Path.ChangeExtension(MapsPath + name, ".xml");
            }
        }

        private string MapsPath
        {
            get; set;
        }

        /// <summary>
        /// Same axis swap as WFS_Area.Inverted.
        /// </summary>
        public static WFS_Area Reverse(WFS_Area area)
        {
            return new WFS_Area(new Point(area.Min.Y, area.Min.X), new Point(area.Max.Y, area.Max.X), area.Crc);
        }
        /// <summary>
        /// Null when either projection is missing. Only the two corners are converted, so the
        /// result is the box spanned by the converted corners, not the full extent of the
        /// transformed rectangle.
        /// </summary>
        internal static WFS_Area Transform(WFS_Area area, ProjectionInfo targetCrc)
        {
            if (targetCrc == null) return null;
            if (area.Crc == null) return null;
            Point minTransformed = PointConverter.Convert(area.Min, area.Crc, targetCrc);
            Point maxTransformed = PointConverter.Convert(area.Max, area.Crc, targetCrc);
            return new WFS_Area(minTransformed, maxTransformed, targetCrc);
        }

        /// <summary>
        /// Like the overload above but for a bare BBox, checking only the target projection.
        /// </summary>
        internal static WFS_Area Transform(BBox r, ProjectionInfo sourceCrc, ProjectionInfo targetCrc)
        {
            if (targetCrc == null) return null;
            var min = new Point(r.Min.X, r.Min.Y, 0);
            var max = new Point(r.Max.X, r.Max.Y, 0);
            var minTransformed = PointConverter.Convert(min, sourceCrc, targetCrc);
            var maxTransformed = PointConverter.Convert(max, sourceCrc, targetCrc);
            return new WFS_Area(minTransformed, maxTransformed, targetCrc);
        }
    }
}
