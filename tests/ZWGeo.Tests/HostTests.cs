using System.Collections.Generic;
using System.IO;
using System.Linq;
using GIS.Utils;
using WMS;
using Xunit;
using ZwSoft.ZwCAD;
using ZwSoft.ZwCAD.ApplicationServices;
using ZwSoft.ZwCAD.DatabaseServices;
using ZwSoft.ZwCAD.Windows;
using ZWMS;

namespace ZWGeo.Tests
{
    [Collection("host")]
    public class HostTests
    {
        [Fact]
        public void Start_OpensThePaletteAndClosingItIsRemembered()
        {
            Plugin.Start();
            PaletteSet palette = ZWGeo_Panel.panel();
            Assert.True(palette.Visible);
            // The palette holds two entries after start-up, and the WMS printer and log are set up
            // by the same start.
            Assert.Equal(2, palette.Count);
            Assert.IsType<ZWMS_Printer>(WMSPrinter._printer);
            Assert.NotNull(ZWMS_Module.Log);

            // Hiding the palette is remembered as disabled, so Initialize leaves it hidden. Only
            // after Enable clears that flag does Initialize show it again.
            palette.Visible = false;
            Assert.True(ZWGeo_Panel_mem.IsDisabled);
            ZWGeo_Panel.Initialize();
            Assert.False(palette.Visible);
            ZWGeo_Panel_mem.Enable();
            ZWGeo_Panel.Initialize();
            Assert.True(palette.Visible);
        }

        [Fact]
        public void TextsAndHelp_AreReadFromTheShippedFiles()
        {
            Assert.Equal("The ZWGeo licence has expired.", ZWGeo_Txt.Get("IDS_ZWGeo_LicenseExpired"));
            Assert.Equal("wms_import", ZWGeo_HelpCFG.Get("WMS_Import"));
            // A command with no help entry gives an empty string, not an error.
            Assert.Equal("", ZWGeo_HelpCFG.Get("NoSuchCommand"));

            // F1 after a command, even cancelled: its help file and topic; after one with no topic (WFS_Import): nothing
            Plugin.Start();
            var messages = new List<string>();
            Host.Message += messages.Add;
            foreach (string command in new[] { "WMS_Import", "WFS_Import" })
            {
                // The callback closes each command's dialog at once. After WMS_Import, Host.Help
                // finds its file and topic under the last command's name and prints one line.
                // After WFS_Import no entry is found, so nothing is printed.
                Plugin.OnDialog(f => { f.Close(); return true; }, () => Host.Run(command));
                Host.Help();
            }
            Host.Message -= messages.Add;
            // Only lines starting with "Help" are compared, which leaves out the "Command: ..."
            // echo that Host.Run also writes.
            Assert.Equal(new[] { "Help: " + ZWGeoApp.Path() + "Help.chm, topic wms_import" }, messages.Where(m => m.StartsWith("Help")));
        }

        /// <summary>
        /// Creates an empty temporary file and registers a RasterImageDef for it in the image
        /// dictionary under the file's name. It then appends a RasterImage that refers to that
        /// definition to the current space, and marks it as a map when asked. It returns the image,
        /// its definition and the file path.
        /// </summary>
        private static (RasterImage, RasterImageDef, string) AddImage(bool marked)
        {
            string file = Path.GetTempFileName();
            Database db = Application.DocumentManager.MdiActiveDocument.Database;
            using (Transaction tr = db.TransactionManager.StartTransaction())
            {
                var def = new RasterImageDef { SourceFileName = file };
                ((DBDictionary)tr.GetObject(RasterImageDef.CreateImageDictionary(db), OpenMode.ForWrite)).SetAt(Path.GetFileName(file), def);
                // The definition is stored in the dictionary and the transaction before the image
                // takes its ObjectId.
                tr.AddNewlyCreatedDBObject(def, true);
                var img = new RasterImage { ImageDefId = def.ObjectId };
                ((BlockTableRecord)tr.GetObject(db.CurrentSpaceId, OpenMode.ForWrite)).AppendEntity(img);
                if (marked)
                    ZWMS_Map_Marker.Mark(img);
                tr.Commit();
                return (img, def, file);
            }
        }

        [Fact]
        public void ErasingAMapImage_PurgesItsDefinitionAndDeletesTheFile()
        {
            Plugin.Start();
            Application.DocumentManager.Add("Maps");
            var (map, mapDef, mapFile) = AddImage(true);
            // Plugin.Answer gives "Yes" to the question raised by the erase. For a marked image
            // this purges the definition and deletes its source file.
            Plugin.Answer("Yes", () => map.Erase());
            Assert.True(mapDef.IsErased);
            Assert.False(File.Exists(mapFile));

            var (kept, keptDef, keptFile) = AddImage(true);
            // Answering "No" still purges the definition but keeps the file on disk.
            Plugin.Answer("No", () => kept.Erase());
            Assert.True(keptDef.IsErased);
            Assert.True(File.Exists(keptFile));
            // undoing the erase restores the map: nothing is asked nor deleted
            Plugin.Answer("Yes", () => kept.Erase(false));
            Assert.True(File.Exists(keptFile));

            // An unmarked image raises no question: its definition and file both stay after the
            // erase.
            var (image, imageDef, imageFile) = AddImage(false);
            image.Erase();
            Assert.False(imageDef.IsErased);
            Assert.True(File.Exists(imageFile));
        }
    }
}
