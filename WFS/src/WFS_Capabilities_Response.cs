/*
 * Reads a WFS capabilities document loaded by the WFS_Response base and exposes its FeatureType
 * entries: layer names and titles, the overall WGS84 extent and the offered coordinate systems.
 * Each property queries the XML again on every access, using the root's default namespace for the
 * FeatureType, Name, Title and CRS elements.
 */
using DotSpatial.Projections;
using GIS.Model;
using GML.OGC;
using NetTopologySuite.Geometries;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace WFS
{
    public class WFS_Capabilities_Response : WFS_Response, IGisDataConfig
    {
        public WFS_Capabilities_Response(string path) : base(path)
        {
        }

        /// <summary>
        /// Pairs the i-th Title with the i-th Name found anywhere below the FeatureType elements,
        /// counting by titles.
        /// </summary>
        public GisLayers Layers
        {
            get
            {
                GisLayers layers = new GisLayers();
                List<string> Titles = (from n in Features.Descendants(Ns + "Title") select n.Value).ToList();
                List<string> Names = (from n in Features.Descendants(Ns + "Name") select n.Value).ToList();
                for (int i = 0; i < Titles.Count; i++)
                {
                    layers.Add(new GisLayer(Names[i], Titles[i]));
                }
                return layers;
            }
        }
        public string Title { get; set; }

        /// <summary>
        /// Same pairing keyed by name; a repeated name makes Dictionary.Add throw
        /// ArgumentException.
        /// </summary>
        public Dictionary<string, string> Typenames
        {
            get
            {
                Dictionary<string, string> nameToTitle = new Dictionary<string, string>();
                List<string> Titles = (from n in Features.Descendants(Ns + "Title") select n.Value).ToList();
                List<string> Names = (from n in Features.Descendants(Ns + "Name") select n.Value).ToList();
                for (int i = 0; i < Titles.Count; i++)
                {
                    nameToTitle.Add(Names[i], Titles[i]);
                }
                return nameToTitle;
            }
        }

        private XNamespace Ns => xdoc.Root.GetDefaultNamespace();

        private IEnumerable<XElement> Features => xdoc.Descendants(Ns + "FeatureType");

        /// <summary>
        /// Union of all WGS84BoundingBox extents in EPSG:4326: the smallest lower-corner
        /// coordinates and the largest upper ones. Boxes (1 2)-(3 4) and (0 5)-(2 6) give
        /// (0,2)-(3,6). With no boxes, Min throws InvalidOperationException.
        /// </summary>
        public WFS_Area Area
        {
            get
            {
                var wgs84BoundingBoxes = Features.Descendants("{http://www.opengis.net/ows/1.1}WGS84BoundingBox");
                var lowerCorners = wgs84BoundingBoxes.Select(bbox => bbox.FirstNode).Cast<XElement>();
                var upperCorners = wgs84BoundingBoxes.Select(bbox => bbox.LastNode).Cast<XElement>();

                double minx = lowerCorners.Min(x => Xof(x));
                double miny = lowerCorners.Min(x => Yof(x));
                double maxx = upperCorners.Max(x => Xof(x));
                double maxy = upperCorners.Max(x => Yof(x));

                Point p1 = new Point(minx, miny, 0);
                Point p2 = new Point(maxx, maxy, 0);
                ProjectionInfo crc = ProjectionInfo.FromEpsgCode(4326);

                return new WFS_Area(p1, p2, crc);
            }
        }

        NumberFormatInfo format => CultureInfo.CurrentCulture.NumberFormat;

        /// <summary>
        /// Takes the first space-separated token of a corner such as "12.5 48.1" and swaps the dot
        /// for the current culture's decimal separator before parsing, so it reads 12.5 under any
        /// culture.
        /// </summary>
        private double Xof(XElement element)
        {
            return double.Parse(element.Value.Split(' ').First().Replace(".", format.NumberDecimalSeparator), format);
        }
        /// <summary>
        /// Same as Xof but with the last token, 48.1 in that example.
        /// </summary>
        private double Yof(XElement element)
        {
            return double.Parse(element.Value.Split(' ').Last().Replace(".", format.NumberDecimalSeparator), format);
        }

        /// <summary>
        /// DefaultCRS goes first and Distinct keeps first occurrences, so the default stays at
        /// index 0 even when it is also listed as an OtherCRS.
        /// </summary>
        public List<string> CRSs
        {
            get
            {
                var list = (from e in Features.Descendants(Ns + "OtherCRS") select e.Value).ToList();
                list.Insert(0, DefaultCRS_GML);
                return list.Distinct().ToList();
            }
        }
        /// <summary>
        /// First throws when no DefaultCRS element exists.
        /// </summary>
        public string DefaultCRS_GML => (from e in Features.Descendants(Ns + "DefaultCRS") select e.Value).First();
        public ProjectionInfo DefaultCRS => CRS.ByGMLCode(DefaultCRS_GML).Projection;

        /// <summary>
        /// True whenever the base managed to load the file.
        /// </summary>
        public bool IsValid
        {
            get
            {
                if (xdoc == null) return false;
                return true;
            }
        }

    }
}
