/*
 * Runs the WFS classes against the local MapServer. The tests read server lists and capabilities,
 * download features page by page into one merged file, build GetFeature query strings and
 * transform areas between coordinate systems. Each test writes into its own directory from
 * MapServer.NewDir, so cached files counted by one test come only from that test.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using DotSpatial.Projections;
using GIS.Utils;
using WFS;
using Xunit;
using Point = NetTopologySuite.Geometries.Point;

namespace ZWGeo.Tests
{
    public class WFSTests
    {
        private static readonly XNamespace wfs = "http://www.opengis.net/wfs/2.0";

        [Fact]
        public void Capabilities_AreDownloadedAndRead()
        {
            string dir = MapServer.NewDir();
            // The line starting with a semicolon is expected to be left out of Addresses, as the
            // assertion below checks.
            File.WriteAllText(dir + "servers.cfg", "; WFS\n" + MapServer.Address + "\n");
            var servers = new WFSServers(dir + "servers.cfg", dir + "Configurations.cfg", dir);
            servers.Log = MapServer.Log(dir);
            Assert.Equal(new List<string> { MapServer.Address }, servers.Addresses);

            // GetConfig for a WFS address is expected to return capabilities, and Typenames maps a
            // layer name to its title.
            var response = Assert.IsType<WFS_Capabilities_Response>(servers.GetConfig(MapServer.Address));
            Assert.True(response.IsValid);
            Assert.Equal("Roads", response.Typenames["ms:roads"]);
            Assert.Equal(new[] { "ms:roads", "ms:parcels", "ms:points" }, response.Layers.Select(l => l.Name));
            Assert.Equal(new[] { "urn:ogc:def:crs:EPSG::4326", "urn:ogc:def:crs:EPSG::3857", "urn:ogc:def:crs:EPSG::2180" }, response.CRSs);
            Assert.Equal(4326, response.DefaultCRS.AuthorityCode);
            Assert.Equal(19.0, response.Area.Min.X, 6);
            Assert.Equal(51.0, response.Area.Min.Y, 6);
            Assert.Equal(20.0, response.Area.Max.X, 6);
            Assert.Equal(51.9, response.Area.Max.Y, 6);
            // the same server keeps its file in the cache store
            servers.GetConfig(MapServer.Address);
            // One server file after two calls shows that the second call reused the stored
            // capabilities and wrote no new file.
            Assert.Single(Directory.GetFiles(dir, "server*.xml"));
        }

        private static IEnumerable<XElement> Features(string path)
        {
            // Descendants also finds members inside nested collections, so the FeatureCollection
            // wrappers themselves are filtered out and only features remain.
            return XDocument.Load(path).Descendants(wfs + "member").SelectMany(m => m.Elements()).Where(f => f.Name != wfs + "FeatureCollection");
        }

        [Fact]
        public void Features_AreDownloadedPageByPageAndMerged()
        {
            string dir = MapServer.NewDir();
            var log = MapServer.Log(dir);
            var request = new WFS_Data_Request
            {
                CRC = ProjectionInfo.FromEpsgCode(4326),
                Area = new WFS_Area(new Point(50, 18), new Point(53, 21), ProjectionInfo.FromEpsgCode(4326)),
                Typenames = "ms:roads,ms:points",
                Typename = "ms:roads,ms:points"
            };
            var client = new WFS_Client(dir + "points.xml", MapServer.Address, request, ref log);
            var pages = new List<int>();
            // Counts the features in each page file as it is reported, before merging.
            client.BatchDownloaded += p => pages.Add(Features(p).Count());
            var completed = new List<bool>();
            client.DownloadCompleted += () => completed.Add(File.Exists(dir + "points.xml"));
            client.Evaluate();

            // several layers come in nested collections: each feature once, none skipped between pages; completed once, when merged
            Assert.Equal(new[] { 1000, 503 }, pages);
            Assert.Equal(new[] { true }, completed);
            // The first attribute of each feature serves as its identifier. 1503 distinct ids mean
            // no feature was repeated or lost across the 1000 + 503 pages.
            var ids = Features(dir + "points.xml").Select(f => f.Attributes().First().Value).ToList();
            Assert.Equal(1503, ids.Count);
            Assert.Equal(1503, ids.Distinct().Count());
            // Page files named with .batch_ are expected to be removed after merging.
            Assert.Empty(Directory.GetFiles(dir, "*.batch_*"));

            // A fixed request takes a ready query string instead of fields to assemble.
            var fixedClient = new WFS_Client(dir + "roads.xml", MapServer.Address,
                new WFS.WFS_Request_Fixed("?SERVICE=WFS&REQUEST=GetFeature&VERSION=2.0.0&TYPENAMES=ms:roads"), ref log);
            fixedClient.Evaluate();
            Assert.Equal(3, XDocument.Load(dir + "roads.xml").Descendants(wfs + "member").Count());

            // a server giving at most 500 a page of the 1000 asked for: the pages go on up to numberMatched
            var cappedClient = new WFS_Client(dir + "capped.xml", MapServer.Address.Replace("/mapserv", "/capped"),
                new WFS.WFS_Request_Fixed("?SERVICE=WFS&REQUEST=GetFeature&VERSION=2.0.0&TYPENAMES=ms:points"), ref log);
            cappedClient.Evaluate();
            // 1500 distinct ids at no more than 500 a page means at least three pages were
            // fetched.
            Assert.Equal(1500, Features(dir + "capped.xml").Select(f => f.Attributes().First().Value).Distinct().Count());
        }

        [Fact]
        public void DataRequest_RefusesToBeSentIncomplete()
        {
            var crs = ProjectionInfo.FromEpsgCode(3857);
            var request = new WFS_Data_Request { CRC = crs, Typenames = "ms:roads", Typename = "ms:roads" };
            // Without an Area the request is incomplete, so building the query string throws.
            Assert.Throws<WFS_Error_NotInitializedRequest>(() => request.ToString());
            request.Area = new WFS_Area(new Point(1, 2), new Point(3, 4), crs);
            // SetRange(10, 5) becomes STARTINDEX=10&COUNT=5. Coordinates are written with six
            // decimals, and the area's CRS is appended to BBOX.
            request.SetRange(10, 5);
            Assert.Equal("?SERVICE=WFS&REQUEST=GetFeature&VERSION=2.0.0&TYPENAMES=ms:roads&TYPENAME=ms:roads&STARTINDEX=10&COUNT=5"
                + "&SRSNAME=urn:ogc:def:crs:EPSG::3857&BBOX=1.000000,2.000000,3.000000,4.000000,urn:ogc:def:crs:EPSG::3857", request.ToString());
            // An empty Typename counts as not set, so the query is refused again.
            request.Typename = "";
            Assert.Throws<WFS_Error_NotInitializedRequest>(() => request.ToString());
        }

        [Fact]
        public void Area_IsTransformedBetweenCoordinateSystems()
        {
            var wgs84 = ProjectionInfo.FromEpsgCode(4326);
            var area = new WFS_Area(new Point(21.0, 52.0), new Point(22.0, 53.0), wgs84);
            // A precision of 0 compares to whole metres, while Min.Y is checked to two decimals.
            WFS_Area mercator = WFS_Import_Model.Transform(area, ProjectionInfo.FromEpsgCode(3857));
            Assert.Equal(2337709.3, mercator.Min.X, 0);
            Assert.Equal(6800125.454, mercator.Min.Y, 2);
            Assert.Equal(2449028.8, mercator.Max.X, 0);
            WFS_Area cs92 = WFS_Import_Model.Transform(area, ProjectionInfo.FromEpsgCode(2180));
            Assert.Equal(637253.2, cs92.Min.X, 0);
            Assert.Equal(461197.2, cs92.Min.Y, 0);
            Assert.Null(WFS_Import_Model.Transform(area, null));
            // Inverted swaps the axes, so Min (21, 52) becomes (52, 21) and Min.X is 52.
            Assert.Equal(52.0, area.Inverted().Min.X);
        }
    }
}
