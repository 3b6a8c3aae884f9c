/*
 * Dialog for importing WFS features: it lists feature types from a server's capabilities, lets the
 * user pick types, area and projection, and downloads the matching features on a worker thread.
 * Clicking Insert runs the Import hook and then raises started, whose handler builds a WFS_Client
 * from the current selection. Client events are relayed into the base dialog's downloaded,
 * downloadCanceled and progressChanged events, and draw runs after a completed download that was
 * not cancelled.
 */
using DotSpatial.Projections;
using GIS;
using GIS.Dialog;
using GIS.Model;
using GIS.Utils;
using Library;
using Library.Dialog;
using NetTopologySuite.Geometries;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Point = NetTopologySuite.Geometries.Point;


namespace WFS
{
    public class WFS_Import_Form : Gis_Import_dlg
    {
        protected bool _importReady;
        protected WFS_Client client;
        private IContainer components;
        private Button Insert;
        private HelpProvider help_Provider;
        private ErrorProvider Validator_error;

        /// <summary>
        /// The designer size is replaced by 654x700. model is assigned last, so wfs_model is null
        /// during Initialize.
        /// </summary>
        public WFS_Import_Form(ITextProvider txts, GisServers servers, Projections projections, ProjectionInfo activeProjection, GisImport_Log log, Gis_Import_dlg_state mem, string mapsPath)
               : base(txts, projections, activeProjection, log, mem)
        {            
            InitializeComponent();
            ClientSize = new System.Drawing.Size(654, 700);
            Initialize();
            gisServers.SetServers(servers);
            gisServers.Log = log;
            model = new WFS_Import_Model(activeProjection, mapsPath);
        }

        public override void Initialize()
        {
            base.Initialize();
            InitTxts();
            InitIcon();
            Insert.Location = new System.Drawing.Point(12, FooterY);
            started += new OnStartImporting(startHandler);
            canceled += new OnCancelClicked(cancelHandler);
            downloaded += new DownloadCompleted(onDownloaded);
            downloadCanceled += new DownloadCanceled(onDownloadCanceled);
            progressChanged += new ProgressHandler(onProgressChanged);
        }

        protected override void InitControls()
        {
            base.InitControls();
        }

        /// <summary>
        /// Casts the base model; null if model is any other type.
        /// </summary>
        private WFS_Import_Model wfs_model { get { return model as WFS_Import_Model; } }

        private void InitIcon()
        {
            IntPtr handle = WFS.Properties.Resources.wfs_import_large.GetHicon();
            Icon = System.Drawing.Icon.FromHandle(handle);
        }

        private void InitTxts()
        {
            Insert.Text = _txts.get("IDS_Button_Insert");
            Text = _txts.get("IDS_WFS_Header");
        }

        /// <summary>
        /// Import is a hook that subclasses use to set _importReady; if it is left false, the click
        /// does nothing. Awaiting started lets the download finish before cts is cleared.
        /// </summary>
        protected virtual async void Insert_btn_Click(object sender, EventArgs e)
        {
            Import();
            if (!_importReady) return;
            await started?.Invoke(e);
            cts = null;
        }

        private string Typenames => Typename;

        /// <summary>
        /// Selected data items joined by commas; Typenames sends the same string.
        /// </summary>
        private string Typename { get
            {
                List<string> data = datas.Data();
                return string.Join(",", data);
            }
        }

        /// <summary>
        /// A new request on each access, reflecting the current selection; a null area from
        /// SelectedArea later makes its ToString throw.
        /// </summary>
        private IGisRequest DataRequest
        {
            get
            {
                return new WFS_Data_Request() { CRC = crc.CRC, Area = SelectedArea(), Typenames = Typenames, Typename = Typename };
            }
        }
        protected virtual void Import()
        {
        }

        /// <summary>
        /// After the base handling, shows the type names from the stored Response.
        /// </summary>
        protected override void OnValidConfigFound(object sender, ConfigFoundEventArgs e)
        {
            base.OnValidConfigFound(sender, e);
            DisplayTypes();
        }

        protected override bool ResponseContainsFixedProjection()
        {
            return model.ResponseContainsFixedProjection();
        }

        protected override IGisDataConfig GetConfig(string address)
        {
            return gisServers.GetConfig(address);
        }

        protected override BBox DataRange()
        {
            return DataRangeInSelectedProjection();
        }

        /// <summary>
        /// Converts the capabilities' WGS84 extent into the selected projection; null when no
        /// capabilities are loaded or the result is incomplete.
        /// </summary>
        protected virtual BBox DataRangeInSelectedProjection()
        {
            if (wfs_model.Response == null) return null;
            WFS_Area wfsa = WFS_Import_Model.Transform(wfs_model.Response.Area, CRC);
            if (!wfsa.IsValid()) return null;
            return wfsa.BBox;
        }

        /// <summary>
        /// Logs and returns null when the selected range is invalid. Otherwise returns the range in
        /// CRC, with X and Y swapped when Inverted is set.
        /// </summary>
        private WFS_Area SelectedArea()
        {
            BBox bbox = SelectedRange();
            if (!BBox.IsValid(bbox))
            {
                log.NullRangeSelected();
                return null;
            }
            var area = new WFS_Area(new Point(bbox.Min.X, bbox.Min.Y), new Point(bbox.Max.X, bbox.Max.Y), CRC);
            if (Inverted) area = area.Inverted();

            return area;
        }

        private void DisplayTypes()
        {
            datas.Display(wfs_model.Response.Typenames);
        }

        /// <summary>
        /// Any config that is not a WFS_Capabilities_Response leaves Response null.
        /// </summary>
        protected override void SetConfig(string adress, IGisDataConfig cfg)
        {
            wfs_model.Response = cfg as WFS_Capabilities_Response;
        }

        protected override List<ProjectionInfo> Projections => model.Projections;
        protected override ProjectionInfo DefaultProjection => model.CRC;

        protected override void DisableDrawButtons()
        {
            this.Insert.Enabled = false;
            this.Cancel.Enabled = false;
        }

        protected override void EnableDrawButtons()
        {
            this.Insert.Enabled = true;
            this.Cancel.Enabled = true;
        }

        /// <summary>
        /// Creates a fresh CancellationTokenSource for each run. The client gets its token before
        /// Evaluate starts, and the request text is logged before the worker task begins.
        /// </summary>
        public Task startHandler(EventArgs e)
        {
            cts = new CancellationTokenSource();
            client = CreateClient();
            client.Token = cts.Token;
            client.ProgressChanged += new WFS_Client.ProgressHandler(Client_ProgressChanged);
            log.Print(client.Request.ToString());

            return Task.Run(() =>
            {
                Import(client);
            });
        }

        protected virtual void draw()
        {
        }

        private void Client_ProgressChanged()
        {
            progressChanged?.Invoke(new EventArgs());
        }

        public void cancelHandler(EventArgs e)
        {
            cts.Cancel();
        }

        public void onDownloaded(EventArgs e)
        {
        }

        public void onDownloadCanceled(EventArgs e)
        {
        }

        public virtual void onProgressChanged(EventArgs e)
        {
        }

        /// <summary>
        /// The download goes to a random .xml path under the model's maps folder.
        /// </summary>
        protected virtual WFS_Client CreateClient()
        {
            return new WFS_Client(wfs_model.RandomPath, Server, DataRequest, ref log);
        }

        /// <summary>
        /// Runs on the worker thread; Evaluate blocks until all pages are fetched. Only
        /// SystemException subclasses are caught, shown and logged.
        /// </summary>
        protected virtual void Import(WFS_Client client)
        {
            try
            {
                client.DownloadCanceled += new WFS_Client.DownloadCanceledHandler(Client_DownloadCanceled);
                client.DownloadCompleted += new WFS_Client.DownloadCompletedHandler(Client_DownloadCompleted);
                client.Evaluate();
            }
            catch (SystemException ex)
            {
                MessageBox.Show(ex.Message);
                log.Exception(ex);
            }
        }

        private void Client_DownloadCanceled()
        {
            downloadCanceled?.Invoke(new EventArgs());
        }

        /// <summary>
        /// draw runs only when the run was not cancelled; downloaded is raised either way.
        /// </summary>
        private void Client_DownloadCompleted()
        {
            downloaded?.Invoke(new EventArgs());
            if (!cts.IsCancellationRequested)
            {
                draw();
            }
            else
            {
                log.Print("nothing to draw");
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.Insert = new System.Windows.Forms.Button();
            this.help_Provider = new System.Windows.Forms.HelpProvider();
            this.Validator_error = new System.Windows.Forms.ErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.Validator_error)).BeginInit();
            this.SuspendLayout();
            // 
            // Insert
            // 
            this.Insert.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.Insert.Location = new System.Drawing.Point(12, 619);
            this.Insert.Name = "Insert";
            this.Insert.Size = new System.Drawing.Size(113, 23);
            this.Insert.TabIndex = 7;
            this.Insert.Text = "IDS_WFS_Button_Insert";
            this.Insert.UseVisualStyleBackColor = true;
            this.Insert.Click += new System.EventHandler(this.Insert_btn_Click);
            // 
            // Validator_error
            // 
            this.Validator_error.ContainerControl = this;
            // 
            // WFS_Import_Form
            // 
            this.AcceptButton = this.Insert;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(654, 655);
            this.Controls.Add(this.Insert);
            this.Name = "WFS_Import_Form";
            this.Text = "IDS_WFS_Header";
            ((System.ComponentModel.ISupportInitialize)(this.Validator_error)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
