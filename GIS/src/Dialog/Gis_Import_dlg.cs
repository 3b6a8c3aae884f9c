/*
 * Lays out a dialog for importing from a GIS server and keeps its controls in step. Choosing a
 * server fetches its configuration; a valid one fills the coordinate system box, shows the data's
 * range and enables the draw buttons. Derived dialogs supply the server-specific parts by
 * overriding the virtual hooks, whose base versions set nothing, show no range and never lock the
 * projection. The constructor only builds the controls, Initialize then sets the texts and wires
 * the events, and OnLoad restores the choices kept in the state passed in, which State reads back
 * for the next run.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using DotSpatial.Projections;
using GIS.Model;
using GIS.Utils;
using Library;
using Library.Dialog;

namespace GIS.Dialog
{
    /// <summary>
    /// Dialog importing data from a GIS server: server, layers, coordinate system and range.
    /// Derived dialogs put their buttons at FooterY and start the import through started.
    /// </summary>
    public class Gis_Import_dlg : Form
    {
        protected ITextProvider _txts;
        protected GisImport_Log log;
        protected Gis_Import_Model model;
        /// <summary>
        /// Set while an import runs; a non-null value makes Cancel raise canceled instead of
        /// closing the dialog.
        /// </summary>
        protected CancellationTokenSource cts;
        protected OnStartImporting started;
        protected OnCancelClicked canceled;
        protected DownloadCompleted downloaded;
        protected DownloadCanceled downloadCanceled;
        protected ProgressHandler progressChanged;

        protected Gis_ServersBox gisServers;
        protected CheckedDataList datas;
        protected Gis_CRSBox crc;
        protected Button Cancel;
        private Label serverLabel, layersLabel, crsLabel, rangeLabel;
        private TextBox[] range;
        private CheckBox inverted;
        private ProgressBar progress;
        private Projections _projections;
        private ProjectionInfo _activeProjection;
        private Gis_Import_dlg_state _mem;

        public Gis_Import_dlg(ITextProvider txts, Projections projections, ProjectionInfo activeProjection, GisImport_Log log, Gis_Import_dlg_state mem)
        {
            _txts = txts;
            _projections = projections;
            _activeProjection = activeProjection;
            this.log = log;
            _mem = mem;
            InitControls();
        }

        /// <summary>
        /// Called from the constructor, so an override runs before the body of a derived class's
        /// constructor.
        /// </summary>
        protected virtual void InitControls()
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            serverLabel = new Label { Location = new System.Drawing.Point(12, 12), AutoSize = true };
            gisServers = new Gis_ServersBox { Location = new System.Drawing.Point(12, 30), Width = 560 };
            layersLabel = new Label { Location = new System.Drawing.Point(12, 62), AutoSize = true };
            datas = new CheckedDataList { Location = new System.Drawing.Point(12, 80), Size = new System.Drawing.Size(560, 200) };
            crsLabel = new Label { Location = new System.Drawing.Point(12, 292), AutoSize = true };
            crc = new Gis_CRSBox { Location = new System.Drawing.Point(12, 310), Width = 560 };
            rangeLabel = new Label { Location = new System.Drawing.Point(12, 342), AutoSize = true };
            range = new TextBox[4];
            // Four boxes 112 pixels apart (x = 12, 124, 236, 348) hold min X, min Y, max X, max Y,
            // the order that ShowRange writes and SelectedRange reads.
            for (int i = 0; i < 4; i++)
                range[i] = new TextBox { Location = new System.Drawing.Point(12 + i * 112, 360), Width = 100 };
            inverted = new CheckBox { Location = new System.Drawing.Point(460, 360), AutoSize = true };
            progress = new ProgressBar { Location = new System.Drawing.Point(12, 395), Width = 560 };
            // Anchored bottom-right; its location is set later in Initialize from the client width
            // and FooterY.
            Cancel = new Button { Anchor = AnchorStyles.Bottom | AnchorStyles.Right, Size = new System.Drawing.Size(113, 23) };
            Controls.AddRange(new Control[] { serverLabel, gisServers, layersLabel, datas, crsLabel, crc, rangeLabel, inverted, progress, Cancel });
            Controls.AddRange(range);
        }

        /// <summary>
        /// Call once after construction: it fills the texts and attaches the handlers with +=, so a
        /// second call would attach each handler twice.
        /// </summary>
        public virtual void Initialize()
        {
            serverLabel.Text = _txts.get("IDS_Gis_Server");
            layersLabel.Text = _txts.get("IDS_Gis_Layers");
            crsLabel.Text = _txts.get("IDS_Gis_CRS");
            rangeLabel.Text = _txts.get("IDS_Gis_Range");
            inverted.Text = _txts.get("IDS_Gis_Inverted");
            Cancel.Text = _txts.get("IDS_Button_Cancel");
            // 140 pixels from the right edge leaves a margin beside the 113-pixel button, e.g. a
            // 584-wide client puts it at x = 444.
            Cancel.Location = new System.Drawing.Point(ClientSize.Width - 140, FooterY);
            gisServers.SelectedIndexChanged += OnServerChanged;
            // A new coordinate system shows the data range again in it; a null DataRange leaves
            // the boxes as they are.
            crc.SelectedIndexChanged += (s, e) => ShowRange(DataRange());
            // While an import runs (cts set), Cancel asks it to stop; otherwise it closes the
            // dialog with Cancel.
            Cancel.Click += (s, e) => { if (cts != null) canceled?.Invoke(e); else DialogResult = DialogResult.Cancel; };
            // BeginInvoke moves each update onto the UI thread, so these events can be raised from
            // any thread; each progress event steps the bar by one and wraps at Maximum, e.g. 99
            // goes to 0 with the default Maximum of 100.
            progressChanged += e => BeginInvoke((Action)(() => progress.Value = (progress.Value + 1) % progress.Maximum));
            downloaded += e => BeginInvoke((Action)(() => progress.Value = 0));
            downloadCanceled += e => BeginInvoke((Action)(() => progress.Value = 0));
            // The draw buttons stay off until a server with a valid configuration is chosen.
            DisableDrawButtons();
        }

        protected int FooterY
        {
            // The row 36 pixels above the bottom of the client area where the footer buttons go.
            get { return ClientSize.Height - 36; }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (_mem == null)
                return;
            inverted.Checked = _mem.Inverted;
            gisServers.SelectedItem = _mem.Server;
            // A CRS of 0 means none was kept, since State writes 0 when no system is selected; it
            // is selected only when the box already holds systems.
            if (crc.Items.Count > 0 && _mem.CRS != 0)
                crc.Select(ProjectionInfo.FromEpsgCode(_mem.CRS));
            // The kept range is shown only when it exists and its corners differ, and it replaces
            // the range shown for the server.
            if (BBox.IsValid(_mem.Range))
                ShowRange(_mem.Range);
        }

        public Gis_Import_dlg_state State
        {
            get
            {
                // A new state is built from the controls on each read; Range is null when the
                // boxes do not hold four numbers.
                return new Gis_Import_dlg_state { Server = Server, CRS = CRC?.AuthorityCode ?? 0, Inverted = Inverted, Range = SelectedRange() };
            }
        }

        public string Server
        {
            get { return gisServers.SelectedItem as string; }
        }

        public ProjectionInfo CRC
        {
            get { return crc.CRC; }
        }

        public bool Inverted
        {
            get { return inverted.Checked; }
        }

        private void OnServerChanged(object sender, EventArgs e)
        {
            // The buttons go off first, so a server without a valid configuration leaves them
            // disabled.
            DisableDrawButtons();
            IGisDataConfig cfg = GetConfig(Server);
            // A missing or invalid configuration is only logged; the systems and range from the
            // previous server stay shown.
            if (cfg == null || !cfg.IsValid)
            {
                log.Print("no configuration of " + Server);
                return;
            }
            OnValidConfigFound(this, new ConfigFoundEventArgs(Server, cfg));
        }

        protected virtual void OnValidConfigFound(object sender, ConfigFoundEventArgs e)
        {
            // The configuration goes to SetConfig before the systems are filled and the range is
            // computed, so overrides of those members can use it.
            SetConfig(e.Address, e.Config);
            crc.Fill(Projections, _projections, DefaultProjection);
            // A response with a fixed projection locks the box.
            crc.Enabled = !ResponseContainsFixedProjection();
            ShowRange(DataRange());
            EnableDrawButtons();
        }

        private void ShowRange(BBox bbox)
        {
            if (bbox == null)
                return;
            double[] values = { bbox.Min.X, bbox.Min.Y, bbox.Max.X, bbox.Max.Y };
            for (int i = 0; i < 4; i++)
                range[i].Text = values[i].ToString("0.######", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Range typed by the user, null when it is not four numbers
        /// </summary>
        protected BBox SelectedRange()
        {
            // Parsed with the invariant culture and no thousands separators, so "12.5" is read but
            // "12,5" makes the whole range null.
            double[] values = new double[4];
            for (int i = 0; i < 4; i++)
                if (!double.TryParse(range[i].Text, NumberStyles.Float, CultureInfo.InvariantCulture, out values[i]))
                    return null;
            // The corners are taken as typed, with Z set to 0.
            return new BBox(new Library.Point(values[0], values[1], 0), new Library.Point(values[2], values[3], 0));
        }

        protected virtual bool ResponseContainsFixedProjection()
        {
            return false;
        }

        protected virtual IGisDataConfig GetConfig(string address)
        {
            return gisServers.GetConfig(address);
        }

        protected virtual void SetConfig(string address, IGisDataConfig cfg)
        {
        }

        /// <summary>
        /// Range of the server's data in the selected coordinate system
        /// </summary>
        protected virtual BBox DataRange()
        {
            return null;
        }

        /// <summary>
        /// A new copy on each read, so callers can change it without touching the configured list.
        /// </summary>
        protected virtual List<ProjectionInfo> Projections => new List<ProjectionInfo>(_projections);

        protected virtual ProjectionInfo DefaultProjection => _activeProjection;

        protected virtual void DisableDrawButtons()
        {
        }

        protected virtual void EnableDrawButtons()
        {
        }
    }
}
