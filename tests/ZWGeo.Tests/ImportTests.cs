using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DotSpatial.Projections;
using GIS.Dialog;
using GIS.Shp;
using GIS.ViewModel;
using Library.Dialog;
using NetTopologySuite.Features;
using NetTopologySuite.Geometries;
using Xunit;
using ZwSoft.ZwCAD;
using Application = ZwSoft.ZwCAD.ApplicationServices.Application;
using ZwSoft.ZwCAD.DatabaseServices;
using ZW_CRS;
using ZWMS;

namespace ZWGeo.Tests
{
    [Collection("host")]
    public class ImportTests
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so each test starts with its own document
        /// named Import and with EPSG 4326 as the active CRS.
        /// </summary>
        public ImportTests()
        {
            Plugin.Start();
            Application.DocumentManager.Add("Import");
            ActiveCRS.CRS = ProjectionInfo.FromEpsgCode(4326);
        }

        private static void ChooseServer(Form form)
        {
            // Single requires the dialog to hold exactly one server box, and index 0 picks its
            // first server.
            form.Controls.OfType<Gis_ServersBox>().Single().SelectedIndex = 0;
        }

        private static void Click(Form form, string button)
        {
            // The button is found by its caption, and Single throws unless exactly one button has
            // that text.
            form.Controls.OfType<Button>().Single(b => b.Text == button).PerformClick();
        }

        private static string Vertices(Polyline pl)
        {
            // Each vertex is written as "x,y" with the format "0.0#", which keeps one to two
            // decimals: 19 gives "19.0" and 51.456 gives "51.46". Vertices are joined by spaces.
            return string.Join(" ", Enumerable.Range(0, pl.NumberOfVertices).Select(i => pl.GetPoint2dAt(i)).Select(p => p.X.ToString("0.0#") + "," + p.Y.ToString("0.0#")));
        }

        [Fact]
        public void WFSImport_DrawsEachChosenFeatureOnceOnItsLayer()
        {
            string title = null;
            // Checks the first two layers in the list, ticks the dialog's only checkbox, clicks
            // Insert and returns true, so the command runs once with those choices.
            Plugin.OnDialog(f =>
            {
                title = f.Text;
                ChooseServer(f);
                var layers = f.Controls.OfType<CheckedDataList>().Single();
                layers.SetItemChecked(0, true);
                layers.SetItemChecked(1, true);
                f.Controls.OfType<CheckBox>().Single().Checked = true;
                Click(f, "Insert");
                return true;
            }, () => Host.Run("WFS_Import"));

            // Cast throws if anything other than a polyline was drawn.
            var drawn = Plugin.Entities().Cast<Polyline>().ToList();
            // Sorting by text makes the check independent of drawing order. Roads must be open and
            // parcels closed, and with the count of 6 below this leaves no room for a duplicate or
            // for an entity on another layer.
            Assert.Equal(new[] { "19.0,51.8 19.5,51.9 20.0,51.8", "19.1,51.0 19.1,51.9", "19.6,51.2 19.8,51.2", "19.8,51.2 19.8,51.4" },
                drawn.Where(p => p.Layer == "roads" && !p.Closed).Select(Vertices).OrderBy(v => v));
            Assert.Equal(new[] { "19.2,51.1 19.4,51.1 19.4,51.3 19.2,51.3", "19.5,51.5 19.9,51.5 19.7,51.7" },
                drawn.Where(p => p.Layer == "parcels" && p.Closed).Select(Vertices).OrderBy(v => v));
            Assert.Equal(6, drawn.Count);
            // The recorded dialog title is the command's name.
            Assert.Equal("WFS_Import", title);
        }

        [Fact]
        public void WMSImport_InsertsAMarkedMapOfTheChosenSize()
        {
            string maps = ZWGeoApp.AppData + "/Maps/";
            Directory.CreateDirectory(maps);
            // The files already in Maps are noted here so that the check below can pick out the
            // single new file.
            var before = Directory.GetFiles(maps);
            var messages = new List<string>();
            Host.Message += messages.Add;
            bool reversed = false;
            // First call: choose a server, check layer 2, swap boxes 0 and 1 with 2 and 3, and
            // click Insert. The server's BBOX error is printed, and the callback returns false so
            // it runs again. Second call: swap back, click Insert, which succeeds, and return
            // true.
            Plugin.OnDialog(f =>
            {
                // first the range reversed: the server's exception report is printed, not saved nor inserted
                var range = f.Controls.OfType<TextBox>().ToList();
                if (!reversed)
                {
                    ChooseServer(f);
                    f.Controls.OfType<CheckedDataList>().Single().SetItemChecked(2, true);
                }
                (range[0].Text, range[1].Text, range[2].Text, range[3].Text) = (range[2].Text, range[3].Text, range[0].Text, range[1].Text);
                Click(f, "Insert");
                reversed = !reversed;
                return !reversed;
            }, () => Host.Run("WMS_Import"));
            Host.Message -= messages.Add;
            Assert.Contains(messages, m => m.EndsWith("Invalid values for BBOX."));
            // No undo group is left open, even after the refused first insert.
            Assert.False(ZwSoft.ZwCAD.Internal.Utils.UndoMarkOpen);

            // Exactly one entity exists, so the refused attempt drew nothing.
            var img = Assert.IsType<RasterImage>(Assert.Single(Plugin.Entities()));
            Assert.True(ZWMS_Map_Marker.IsMarked(img));
            string file;
            using (Transaction tr = img.Database.TransactionManager.StartTransaction())
                file = ((RasterImageDef)tr.GetObject(img.ImageDefId, OpenMode.ForRead)).SourceFileName;
            Assert.Equal(new[] { file }, Directory.GetFiles(maps).Except(before));
            using (var image = new Bitmap(file))
                Assert.Equal(512, Math.Max(image.Width, image.Height));
        }

        [Theory]
        [InlineData("WFS_Import")]
        [InlineData("WMS_Import")]
        public void Import_WithNoLayerChosen_AddsNothingAndCancelCloses(string command)
        {
            bool inserted = false;
            DialogResult result = DialogResult.None;
            // First call: choose a server and click Insert with no layer checked, then return
            // false so the dialog comes back. Second call: click Cancel, record the dialog's
            // result and return true.
            Plugin.OnDialog(f =>
            {
                if (inserted)
                {
                    Click(f, "Cancel");
                    result = f.DialogResult;
                    return true;
                }
                ChooseServer(f);
                Click(f, "Insert");
                inserted = true;
                return false;
            }, () => Host.Run(command));
            Assert.Equal(DialogResult.Cancel, result);
            Assert.Empty(Plugin.Entities());
        }

        /// <summary>
        /// Writes the shapes to a new .shp file with one "kind" attribute that alternates by index:
        /// 0 "field", 1 "forest", 2 "field".
        /// </summary>
        private static string WriteShapefile(string name, params Geometry[] shapes)
        {
            string path = MapServer.NewDir() + name + ".shp";
            NetTopologySuite.IO.Esri.Shapefile.WriteAllFeatures(shapes.Select((g, i) =>
                (IFeature)new Feature(g, new AttributesTable { { "kind", i % 2 == 0 ? "field" : "forest" } })), path);
            return path;
        }

        private static void GisImport(SHP_Import_options options)
        {
            // Sets the options directly and closes with OK, so the dialog's controls are never
            // touched.
            Plugin.OnDialog(f =>
            {
                ((SHP_Import_dlg)f).Options = options;
                f.DialogResult = DialogResult.OK;
                return true;
            }, () => Host.Run("Gis_Import"));
        }

        [Fact]
        public void GisImport_DrawsShapesOnFieldLayersWithLabelsAndHatchesForPolygons()
        {
            var gf = new GeometryFactory();
            // A closed square with lower corner (x, y) and the given side. The first coordinate is
            // repeated at the end, so the ring has five coordinates.
            LinearRing ring(double x, double y, double size) => gf.CreateLinearRing(new[] { new Coordinate(x, y), new Coordinate(x, y + size), new Coordinate(x + size, y + size), new Coordinate(x + size, y), new Coordinate(x, y) });
            Polygon square(double x) => gf.CreatePolygon(ring(x, 0, 10));
            var messages = new List<string>();
            Host.Message += messages.Add;
            // Three 10-unit squares at x = 0, 20 and 40. The middle one has a 4-unit hole at (23,
            // 3), and their kinds are field, forest and field. Layers come from that field, labels
            // show it, and polygons get hatches.
            GisImport(new SHP_Import_options
            {
                SelectedPath = WriteShapefile("polygons", square(0), gf.CreatePolygon(ring(20, 0, 10), new[] { ring(23, 3, 4) }), square(40)),
                LayerOptions = { Mode = SHP_Import_LayerOptions.LayeringMode.ByField, Layer = "kind", RandomColors = true },
                DrawLabels = true,
                Labeling = "kind",
                FillByHatches = true
            });
            Host.Message -= messages.Add;
            Assert.Contains(messages, m => m.StartsWith("Gis_Import: 3 shapes drawn"));
            var drawn = Plugin.Entities();
            var shapes = drawn.OfType<Polyline>().ToList();
            // the hole: a closed polyline on its shell's layer, left out of the labels and the hatch
            Assert.Equal(new[] { "field", "forest", "forest", "field" }, shapes.Select(s => s.Layer));
            // Each ring has five coordinates but each polyline has four vertices, because a closed
            // polyline does not repeat its first point.
            Assert.All(shapes, s => Assert.True(s.Closed && s.NumberOfVertices == 4));
            var labels = drawn.OfType<DBText>().ToList();
            Assert.Equal(new[] { "field", "forest", "field" }, labels.Select(t => t.TextString));
            // Labels sit at the centre of each shell: 0 + 5, 20 + 5 and 40 + 5. The hole does not
            // move the middle label.
            Assert.Equal(new[] { 5.0, 25.0, 45.0 }, labels.Select(t => t.Position.X));
            Assert.Equal(new[] { "field", "forest", "field" }, drawn.OfType<Hatch>().Select(h => h.Layer));
            // The hatch with the hole has two loops, the shell and the hole, while the plain
            // squares have one each.
            Assert.Equal(new[] { 1, 2, 1 }, drawn.OfType<Hatch>().Select(h => h.NumberOfLoops));
            // The import must leave CMDECHO at 1 and close its undo group.
            Assert.Equal(1, Application.GetSystemVariable("CMDECHO"));
            Assert.False(ZwSoft.ZwCAD.Internal.Utils.UndoMarkOpen);

            // In a fresh drawing, two line strings are imported with hatching asked for. Only two
            // open polylines come out, with 2 and 3 vertices, all on the single layer "roads", so
            // hatches apply to polygons only.
            Application.DocumentManager.Add("Lines");
            GisImport(new SHP_Import_options
            {
                SelectedPath = WriteShapefile("lines", gf.CreateLineString(new[] { new Coordinate(0, 0), new Coordinate(5, 5) }),
                    gf.CreateLineString(new[] { new Coordinate(1, 1), new Coordinate(2, 3), new Coordinate(4, 1) })),
                LayerOptions = { Layer = "roads" },
                FillByHatches = true
            });
            drawn = Plugin.Entities();
            Assert.Equal(new[] { 2, 3 }, drawn.Cast<Polyline>().Select(p => p.NumberOfVertices));
            Assert.All(drawn, e => Assert.Equal("roads", e.Layer));
        }

        [Fact]
        public void GisImport_OfAMissingFile_IsRefusedThroughTheLog()
        {
            var messages = new List<string>();
            Host.Message += messages.Add;
            GisImport(new SHP_Import_options { SelectedPath = "/no/such/map.shp" });
            Host.Message -= messages.Add;
            Assert.Empty(Plugin.Entities());
            // The missing path is reported on the command line, naming the path, and nothing is
            // drawn.
            Assert.Contains(messages, m => m.Contains("file not found: /no/such/map.shp"));
        }
    }
}
