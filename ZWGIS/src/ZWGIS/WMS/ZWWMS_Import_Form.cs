/*
 * Builds the WMS import dialog on the shared Gis_Import_dlg base and adds a size list and an
 * Insert button. The base calls SetConfig with a server's capabilities, which fills the layer
 * list, and DataRange, which maps the capabilities' area from EPSG:4326 into the chosen system.
 * Insert runs Import, which builds a GetMap request from the selected layers, system and range and
 * sizes it by the longer side. Import then downloads the result synchronously to a random file
 * under _mapsPath, rejects answers that are not images, and places the image over the range,
 * marked as a map.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using DotSpatial.Projections;
using GIS;
using GIS.Dialog;
using GIS.Model;
using GIS.Utils;
using global::WMS;
using Library;
using WFS;
using ZwSoft.ZwCAD.DatabaseServices;
using ZwSoft.ZwCAD.Geometry;
using ZWMS;
using Application = ZwSoft.ZwCAD.ApplicationServices.Application;

namespace ZWGIS.WMS
{
    /// <summary>
    /// WMS import dialog: the map of the chosen layers, range and size is downloaded into mapsPath and
    /// inserted into model space as a raster image marked as a map
    /// </summary>
    public class ZWWMS_Import_Form : Gis_Import_dlg
    {
        /// <summary>
        /// Joined to the file name by plain concatenation, so it has to end with a path separator.
        /// </summary>
        private string _mapsPath;
        private ComboBox size;
        private Button Insert;

        public ZWWMS_Import_Form(ITextProvider txts, GisServers servers, string mapsPath, Projections projections, ProjectionInfo activeProjection, List<int> sizes, GisImport_Log log, Gis_Import_dlg_state mem)
            : base(txts, projections, activeProjection, log, mem)
        {
            _mapsPath = mapsPath;
            ClientSize = new System.Drawing.Size(600, 520);
            // Import casts SelectedItem to int, so the list given as sizes supplies the choices
            // directly.
            size = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new System.Drawing.Point(12, 430), DataSource = sizes };
            Insert = new Button { Location = new System.Drawing.Point(12, FooterY), Size = new System.Drawing.Size(113, 23), Text = txts.get("IDS_Button_Insert") };
            Insert.Click += (s, e) => Import();
            Controls.AddRange(new Control[] { size, Insert });
            Text = "WMS_Import";
            Initialize();
            gisServers.SetServers(servers);
            gisServers.Log = log;
            // The model is created last; wms_model reads it through an as-cast.
            model = new WMS_Import_Model(activeProjection);
        }

        private WMS_Import_Model wms_model { get { return model as WMS_Import_Model; } }

        protected override void SetConfig(string address, IGisDataConfig cfg)
        {
            // Display gets layer name to caption, using the title or the name when there is no
            // title; two layers with the same name make ToDictionary throw.
            wms_model.Capabilities = cfg as WMS_Capabilities;
            datas.Display(wms_model.Capabilities.Layers.ToDictionary(l => l.Name, l => l.Title ?? l.Name));
        }

        protected override List<ProjectionInfo> Projections => model.Projections;
        protected override ProjectionInfo DefaultProjection => model.CRC;

        protected override bool ResponseContainsFixedProjection()
        {
            return model.ResponseContainsFixedProjection();
        }

        protected override BBox DataRange()
        {
            if (wms_model.Capabilities == null)
                return null;
            // The capabilities area is in geographic WGS84 and is reprojected to the dialog's CRC;
            // a null result from Transform gives a null range.
            return WFS_Import_Model.Transform(wms_model.Capabilities.Area, ProjectionInfo.FromEpsgCode(4326), CRC)?.BBox;
        }

        protected override void DisableDrawButtons()
        {
            Insert.Enabled = false;
        }

        protected override void EnableDrawButtons()
        {
            Insert.Enabled = true;
        }

        private void Import()
        {
            BBox range = SelectedRange();
            // The selected layer names are comma-joined, as the WMS LAYERS parameter lists them.
            WMS_GetMap_Request request = new WMS_GetMap_Request(Server) { Layer = string.Join(",", datas.Data()), CRS = CRC, Range = range };
            if (BBox.IsValid(range))
            {
                // Example: a range 2000 wide and 1000 high with size 1024 gives a 1024 by 512
                // image; a taller range gives the full size to the height.
                double w = range.Max.X - range.Min.X, h = range.Max.Y - range.Min.Y, longer = (int)size.SelectedItem;
                // With an invalid range no image size is set, and the request goes to IsComplete
                // as it is.
                request.SetImageSize((int)Math.Round(w >= h ? longer : longer * w / h), (int)Math.Round(h >= w ? longer : longer * h / w));
            }
            if (!request.IsComplete())
            {
                log.Print("the map request is not complete: choose a layer and a range");
                return;
            }
            // A random name keeps each download separate; the extension follows the request's
            // image format.
            string path = _mapsPath + Path.GetRandomFileName() + "." + request.ImageExtension();
            WMSPrinter._printer?.Print(request.ToString());
            try
            {
                // Wait blocks the dialog's thread until the file is written; a failure arrives
                // wrapped in an AggregateException, is logged, and nothing is inserted.
                using (var client = new HttpClientDownloadWithProgress(request.URI().ToString(), path, CancellationToken.None))
                    client.StartDownload().Wait();
            }
            catch (Exception e)
            {
                log.Exception(e);
                return;
            }
            log.DownloadComplete();
            // A server can answer with an XML exception report instead of a map, so the file is
            // kept only if it decodes as an image.
            string error = serverError(path);
            if (error != null)
            {
                File.Delete(path);
                log.Print(error);
                return;
            }
            insert(path, range);
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// The server's message when its answer is not an image (an exception report), else null
        /// </summary>
        private static string serverError(string path)
        {
            try
            {
                // The image is loaded only to test decoding, and disposing it releases the file
                // before it is inserted or deleted.
                using (System.Drawing.Image.FromFile(path))
                    return null;
            }
            catch (Exception)
            {
                // Tags become spaces and runs of whitespace collapse: "<ServiceException>Bad
                // layer</ServiceException>" gives "Bad layer".
                return Regex.Replace(Regex.Replace(File.ReadAllText(path), "<[^>]*>", " "), @"\s+", " ").Trim();
            }
        }

        private void insert(string path, BBox range)
        {
            Database db = Application.DocumentManager.MdiActiveDocument.Database;
            using (Transaction tr = db.TransactionManager.StartTransaction())
            {
                RasterImageDef def = new RasterImageDef { SourceFileName = path };
                def.Load();
                ObjectId images = RasterImageDef.GetImageDictionary(db);
                if (images.IsNull)
                    images = RasterImageDef.CreateImageDictionary(db);
                ((DBDictionary)tr.GetObject(images, OpenMode.ForWrite)).SetAt(Path.GetFileNameWithoutExtension(path), def);
                tr.AddNewlyCreatedDBObject(def, true);
                // The origin is the lower-left corner of the range and the two vectors are its
                // width and height, so the image stretches over exactly the range in drawing
                // units.
                RasterImage img = new RasterImage
                {
                    ImageDefId = def.ObjectId,
                    Orientation = new CoordinateSystem3d(new Point3d(range.Min.X, range.Min.Y, 0),
                        new Vector3d(range.Max.X - range.Min.X, 0, 0), new Vector3d(0, range.Max.Y - range.Min.Y, 0))
                };
                ((BlockTableRecord)tr.GetObject(db.CurrentSpaceId, OpenMode.ForWrite)).AppendEntity(img);
                tr.AddNewlyCreatedDBObject(img, true);
                // Mark reads img.Database and writes XData, so it has to run after AppendEntity
                // has put the image into the drawing.
                ZWMS_Map_Marker.Mark(img);
                tr.Commit();
            }
        }
    }
}
