/*
 * Builds the shapefile import form in code and converts between its controls and
 * SHP_Import_options. The path can be typed, chosen with the browse dialog, or picked from the
 * library maps. The projection list shows the named projections in their order, so a selected
 * index maps straight back to them. Reading Options builds a new options object each time. Setting
 * it fills the controls and falls back to the active drawing's system when the options have no
 * projection.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DotSpatial.Projections;
using GIS;
using GIS.Shp;
using GIS.ViewModel;
using ZW_CRS;

namespace ZWGIS
{
    /// <summary>
    /// Options of the shapefile import: the file (or a map of the libraries), its coordinate system,
    /// the layers, the labels and the hatches
    /// </summary>
    public class ZWGis_Import_dlg : SHP_Import_dlg
    {
        /// <summary>
        /// Kept in the same order as the projection combo's items, which both index lookups rely
        /// on.
        /// </summary>
        private Projections _projections;
        /// <summary>
        /// Controls sit at fixed pixel positions. The layer name, random colours, label field and
        /// pattern boxes sit beside the options they belong to.
        /// </summary>
        private TextBox path = new TextBox { Location = new Point(12, 30), Width = 420 };
        private ComboBox library = new ComboBox { Location = new Point(12, 60), Width = 460, DropDownStyle = ComboBoxStyle.DropDownList };
        private ComboBox projection = new ComboBox { Location = new Point(12, 110), Width = 460, DropDownStyle = ComboBoxStyle.DropDownList };
        /// <summary>
        /// Both radio buttons have the form as parent, so checking one clears the other.
        /// </summary>
        private RadioButton oneLayer = new RadioButton { Location = new Point(12, 145), Text = "All on layer", Width = 140, Checked = true };
        private RadioButton byField = new RadioButton { Location = new Point(12, 170), Text = "Layer by field", Width = 140 };
        private TextBox layer = new TextBox { Location = new Point(160, 157), Width = 150 };
        private CheckBox randomColors = new CheckBox { Location = new Point(320, 157), Text = "Random colours", Width = 150 };
        private CheckBox labels = new CheckBox { Location = new Point(12, 205), Text = "Labels from field", Width = 140 };
        private TextBox labelField = new TextBox { Location = new Point(160, 205), Width = 150 };
        private CheckBox hatches = new CheckBox { Location = new Point(12, 235), Text = "Hatch polygons", Width = 140 };
        private TextBox pattern = new TextBox { Location = new Point(160, 235), Width = 150 };

        public ZWGis_Import_dlg(Projections projections, string prjFilesPath, ILibrariesRepo libraries)
        {
            _projections = projections;
            Text = "Gis_Import";
            // A fixed border keeps the hard-coded layout from being resized.
            ClientSize = new Size(490, 310);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            Button browse = new Button { Location = new Point(440, 29), Width = 32, Text = "..." };
            browse.Click += (s, e) =>
            {
                // The file dialog is disposed after use, and cancelling leaves the path unchanged.
                using (OpenFileDialog dlg = new OpenFileDialog { Filter = "Shapefile (*.shp)|*.shp" })
                    if (dlg.ShowDialog() == DialogResult.OK)
                        path.Text = dlg.FileName;
            };
            // Maps are read from the library repository once, when the form is built.
            library.Items.AddRange(libraries.Maps().ToArray());
            // Picking a library map overwrites the path text with that map's full path.
            library.SelectedIndexChanged += (s, e) => path.Text = (string)library.SelectedItem;
            projection.Items.AddRange(projections.Select(p => p.Name).ToArray());
            // DialogResult on the buttons closes the form with that result without any handler.
            Button ok = new Button { Location = new Point(12, 275), Text = "OK", DialogResult = DialogResult.OK };
            Button cancel = new Button { Location = new Point(397, 275), Text = "Cancel", DialogResult = DialogResult.Cancel };
            AcceptButton = ok;
            CancelButton = cancel;
            Controls.AddRange(new Control[] { new Label { Location = new Point(12, 12), Text = "Shapefile", AutoSize = true }, path, browse, library,
                new Label { Location = new Point(12, 92), Text = "Coordinate system", AutoSize = true }, projection,
                oneLayer, byField, layer, randomColors, labels, labelField, hatches, pattern, ok, cancel });
        }

        public override SHP_Import_options Options
        {
            get
            {
                // With no projection selected this gives null, which SHP_Importer treats as no
                // conversion; empty text boxes pass through as empty strings.
                return new SHP_Import_options
                {
                    SelectedPath = path.Text,
                    Projection = projection.SelectedIndex < 0 ? null : _projections[projection.SelectedIndex],
                    LayerOptions = new SHP_Import_LayerOptions
                    {
                        Mode = byField.Checked ? SHP_Import_LayerOptions.LayeringMode.ByField : SHP_Import_LayerOptions.LayeringMode.Default,
                        Layer = layer.Text,
                        RandomColors = randomColors.Checked
                    },
                    DrawLabels = labels.Checked,
                    Labeling = labelField.Text,
                    FillByHatches = hatches.Checked,
                    Hatching = pattern.Text
                };
            }
            set
            {
                path.Text = value.SelectedPath;
                ProjectionInfo p = value.Projection ?? ActiveCRS.CRS;
                // FindIndex gives -1 when p is null or no code matches, which leaves the combo
                // with no selection.
                projection.SelectedIndex = _projections.FindIndex(x => p != null && x.AuthorityCode == p.AuthorityCode);
                byField.Checked = value.LayerOptions.Mode == SHP_Import_LayerOptions.LayeringMode.ByField;
                // Setting both buttons explicitly keeps exactly one of the pair checked.
                oneLayer.Checked = !byField.Checked;
                layer.Text = value.LayerOptions.Layer;
                randomColors.Checked = value.LayerOptions.RandomColors;
                labels.Checked = value.DrawLabels;
                labelField.Text = value.Labeling;
                hatches.Checked = value.FillByHatches;
                pattern.Text = value.Hatching;
            }
        }
    }
}
