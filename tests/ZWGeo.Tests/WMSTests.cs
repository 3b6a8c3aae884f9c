/*
 * Checks the WMS classes against the local MapServer. Capabilities are read for layers, coordinate
 * systems and extent, and a GetMap request is built step by step, downloaded and opened as an
 * image to check its size and content.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using DotSpatial.Projections;
using GIS.Utils;
using Library;
using WMS;
using Xunit;
using Point = Library.Point;

namespace ZWGeo.Tests
{
    public class WMSTests
    {
        [Fact]
        public void Capabilities_ListLayersAndCoordinateSystems()
        {
            string dir = MapServer.NewDir();
            File.WriteAllText(dir + "servers.cfg", MapServer.Address + "\n");
            // Unlike the WFS test, this server list has no comment line, only the address.
            var servers = new WMSServers(dir + "servers.cfg", dir + "Configurations.cfg", dir) { Log = MapServer.Log(dir) };
            var caps = Assert.IsType<WMS_Capabilities>(servers.GetConfig(MapServer.Address));
            Assert.True(caps.IsValid);
            Assert.Contains(caps.Layers, l => l.Name == "parcels" && l.Title == "Parcels");
            Assert.Equal(new[] { "EPSG:4326", "EPSG:3857", "EPSG:2180" }, caps.CRSs);
            Assert.Equal(18.9, caps.Area.Min.X, 6);
            Assert.Equal(52.0, caps.Area.Max.Y, 6);
        }

        [Fact]
        public void GetMap_DownloadsAnImageOfTheChosenSize()
        {
            var request = new WMS_GetMap_Request(MapServer.Address);
            // A request needs a layer and a CRS to be initialized, and also a range and an image
            // size to be complete.
            Assert.False(request.IsInitialized());
            request.Layer = "parcels";
            request.CRS = ProjectionInfo.FromEpsgCode(4326);
            Assert.True(request.IsInitialized());
            Assert.False(request.IsComplete());
            request.Range = new BBox(new Point(19.1, 51.0, 0), new Point(19.5, 51.4, 0));
            Assert.False(request.IsComplete());
            request.SetImageSize(200, 100);
            Assert.True(request.IsComplete());

            // The file extension is taken from the request.
            string path = MapServer.NewDir() + "map." + request.ImageExtension();
            using (var client = new HttpClientDownloadWithProgress(request.URI().ToString(), path, CancellationToken.None))
                client.StartDownload().Wait();
            using (var image = new Bitmap(path))
            {
                Assert.Equal(new Size(200, 100), image.Size);
                // Reads all 200 × 100 pixels. More than one distinct colour shows the layer was
                // drawn, so the image is not blank.
                var colours = Enumerable.Range(0, 200).SelectMany(x => Enumerable.Range(0, 100).Select(y => image.GetPixel(x, y).ToArgb())).Distinct();
                Assert.True(colours.Count() > 1);
            }
        }
    }
}
