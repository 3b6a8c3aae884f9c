using System;
using System.IO;
using System.Windows.Forms;
using DotSpatial.Projections;
using GIS;
using GIS.Dialog;
using GIS.Utils;
using Library;
using WFS;

namespace ZWGIS.WFS
{
    /// <summary>
    /// WFS import dialog of the CAD: checks what Insert needs and draws what it downloaded
    /// </summary>
    public class ZWWFS_Import_Form : WFS_Import_Form
    {
        private IWFSDrawer _drawer;
        private bool _isPremium;

        public ZWWFS_Import_Form(ITextProvider txts, GisServers servers, Projections projections, ProjectionInfo activeProjection, GisImport_Log log, Gis_Import_dlg_state mem, string mapsPath, IWFSDrawer drawer, bool isPremium)
            : base(txts, servers, projections, activeProjection, log, mem, mapsPath)
        {
            _drawer = drawer;
            _isPremium = isPremium;
        }

        protected override void Import()
        {
            // The flag is reset on every click. The first failing check is logged and no download
            // starts.
            _importReady = false;
            if (string.IsNullOrEmpty(Server))
                log.Print("no server selected");
            else if (datas.Data().Count == 0)
                log.Print("no layer selected");
            else if (!BBox.IsValid(SelectedRange()))
                log.NullRangeSelected();
            else
                _importReady = true;
        }

        /// <summary>
        /// Called when the download is complete: the merged file is drawn on the form's thread
        /// </summary>
        protected override void draw()
        {
            // Without a downloaded file nothing is drawn and the dialog stays open.
            if (!File.Exists(client.Path))
                return;
            // Invoke runs the drawing on the form's thread and blocks the download task until it
            // ends. Setting DialogResult closes the dialog when it is shown modally.
            Invoke((Action)(() =>
            {
                _drawer.Draw(client.Path, Inverted);
                DialogResult = DialogResult.OK;
            }));
        }
    }
}
