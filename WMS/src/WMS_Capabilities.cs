/*
 * Reads a WMS capabilities file and answers from its first Layer element, the top layer that holds
 * any others.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using GIS.Model;
using Library;

namespace WMS
{
    /// <summary>
    /// WMS 1.1.1 capabilities: the named layers, the coordinate systems and the area (lon/lat) of the top layer
    /// </summary>
    public class WMS_Capabilities : IGisDataConfig
    {
        private XElement top;

        public WMS_Capabilities(string path)
        {
            if (File.Exists(path))
                top = XDocument.Load(path).Descendants("Layer").FirstOrDefault();
        }

        public bool IsValid => top != null;

        /// <summary>
        /// This member, CRSs and Area use top directly, so they need IsValid to be true.
        /// </summary>
        public GisLayers Layers
        {
            get
            {
                GisLayers layers = new GisLayers();
                // Only layers with a Name can be requested; a missing Title gives null.
                foreach (XElement l in top.DescendantsAndSelf("Layer").Where(l => l.Element("Name") != null))
                    layers.Add(new GisLayer(l.Element("Name").Value, (string)l.Element("Title")));
                return layers;
            }
        }

        /// <summary>
        /// An SRS element may list several codes separated by spaces, e.g. "EPSG:4326 EPSG:2180"
        /// gives two entries; empty pieces from double spaces are dropped.
        /// </summary>
        public List<string> CRSs => top.Elements("SRS").SelectMany(e => e.Value.Split(' ')).Where(s => s.Length > 0).ToList();

        public BBox Area
        {
            get
            {
                XElement b = top.Element("LatLonBoundingBox");
                // A missing attribute or a number not in invariant format throws.
                double v(string a) => double.Parse(b.Attribute(a).Value, CultureInfo.InvariantCulture);
                return new BBox(new Point(v("minx"), v("miny"), 0), new Point(v("maxx"), v("maxy"), 0));
            }
        }
    }
}
