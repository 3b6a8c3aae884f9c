/*
 * Base for shapefile import commands, driven by Run in three steps. Init runs the licensed base
 * initialization and shows the import dialog filled with the current options; on OK it keeps the
 * edited options, then saves and zeroes CMDECHO. evaluate runs an SHP_Importer on the selected
 * path and passes the drawn entities through layer, labeling and fill decorators. finalize
 * restores CMDECHO, zooms to extents, regenerates and closes the undo mark. Derived classes supply
 * the initial options and the libraries repository used by the dialog.
 */
using System.Linq;

using System.Windows.Forms;

using GIS;
using GIS.Shp;
using GIS.ViewModel;

using ZWLibrary;
using Library;
using ZWGIS;

using ZwSoft.ZwCAD.DatabaseServices;
using ZwSoft.ZwCAD.ApplicationServices;
using ZwSoft.ZwCAD.Runtime;
using ZwSoft.ZwCAD.Geometry;

using ZW_CRS;

namespace ZWGeo
{
    /// <summary>
    /// Importing maps from either shape file or gml file
    /// </summary>
    public abstract class SHP_Import_cmd : ZWGeo.ZWGeo_cmd
    {
        private SHP_Importer importer;
        private ZWVariable cmdEcho = new ZWVariable("CMDECHO");
        protected const string commandName = "Gis_Import";
        /// <summary>
        /// The field is static, so options chosen in one run are shared by every instance and
        /// prefill the dialog on the next run; createOptions builds them on the first read.
        /// </summary>
        private static SHP_Import_options _options = null;
        int cmdEcho_mem;

        override public string cmdname()
        {
            return commandName;
        }
        
        #region options
        /// <summary>
        /// Options taht are associated with importing maps
        /// Options are same for both GML && shp files
        /// So it should be cnverted from actual options
        /// </summary>
        /// <value></value>
        protected virtual SHP_Import_options Options
        {
            get
            {
                if (_options == null)
                    _options = createOptions();
                return _options;
            }
            set
            {
                _options = value;
            }
        }

        /// <summary>
        /// This method converts actual options into SHP_Import_options
        /// </summary>
        protected abstract SHP_Import_options createOptions();

        protected abstract ILibrariesRepo LibrariesRepository { get; set; }

        #endregion

        #region INIT
        /// <summary>
        /// Initialize command
        /// calls Init and next other initializing metods
        /// defined in derived classes
        /// </summary>
        /// <returns></returns>
        override public ErrorStatus Init()
        {
            ErrorStatus es = base.Init();
            if (es != ErrorStatus.OK)
                return es;
            SHP_Import_dlg dlg = new ZWGis_Import_dlg(GIS.CRC.NamedProjections.Read(ZWGeoApp.NamedProjectionsPath), ZWGeoApp.PrjFilesPath, LibrariesRepository);
            dlg.Options = Options;

            // On cancel, the undo mark is closed here and UserBreak makes Run skip finalize. That
            // is why CMDECHO is saved only after this check: finalize is the only place that
            // restores it, and it never runs on this path.
            if (dlg.ShowDialog() != System.Windows.Forms.DialogResult.OK)
            {
                Finalize();
                return ErrorStatus.UserBreak;
            }

            Options = dlg.Options;

            cmdEcho_mem = cmdEcho.GetAsInt();
            cmdEcho.Set(0);
            return ErrorStatus.OK;
        }
        #endregion

        protected void evaluate()
        {
            importer = new SHP_Importer(Options.SelectedPath, new ZWGIS.SHP.Import.SHP_ImportLog(new Logger_Command(), commandName));
            importer.Options = Options;

            // If the importer cannot initialize, nothing is drawn, but Run still calls finalize,
            // so CMDECHO is restored.
            if (importer.Initialize() != ErrorStatus.OK)
                return;

            importer.Evaluate();

            ZWGisDecorators decorators = new ZWGisDecorators(importer.Drawn);
            decorators.Add(LayerDecorator);
            decorators.Add(LabelingDecorator);
            decorators.Add(FillDecorator);
            decorators.Evaluate();
        }

        private ZWGisDecorator LayerDecorator
        {
            get
            {
                SHP_Import_LayerOptions options = Options.LayerOptions;
                // Returns null for any mode other than Default or ByField, just as the labeling
                // and fill decorators return null when their option is off.
                if (options.Mode == SHP_Import_LayerOptions.LayeringMode.Default)
                    return new SHP_Importer_LayerDecorator(options.Layer);
                if (options.Mode == SHP_Import_LayerOptions.LayeringMode.ByField)
                    return new SHP_Importer_ByFieldLayerDecorator(options.Layer, options.RandomColors);
                return null;
            }
        }

        private ZWGisDecorator LabelingDecorator
        {
            get
            {
                if (!Options.DrawLabels)
                    return null;
                return new SHP_Importer_LabelingDecorator(Options.Labeling);
            }
        }

        private ZWGisDecorator FillDecorator
        {
            get
            {
                if (!Options.FillByHatches)
                    return null;
                // Hatching applies only to polygon shapefiles. Because this reads importer.sf, the
                // property is valid only after evaluate has created the importer.
                if (importer.sf.FeatureType != DotSpatial.Data.FeatureType.Polygon)
                    return null;
                return new SHP_Importer_FillDecorator(Options.Hatching);
            }
        }

        protected void finalize()
        {
            cmdEcho.Set(cmdEcho_mem);
            ZWLibrary.Zoom.Extends();
            ZWLibrary.Regen.Run();
            Finalize();
        }

		public void Run()
		{
			if( Init() != ErrorStatus.OK )
                return;
			evaluate();
			finalize();
		}
	}
}
