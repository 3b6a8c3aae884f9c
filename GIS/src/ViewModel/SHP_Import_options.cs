using DotSpatial.Projections;

namespace GIS.ViewModel
{
    /// <summary>
    /// Options of a shapefile import: the file and its coordinate system, layers, labels (a field) and hatches (a pattern)
    /// </summary>
    public class SHP_Import_options
    {
        public string SelectedPath = "";
        public ProjectionInfo Projection;
        public SHP_Import_LayerOptions LayerOptions = new SHP_Import_LayerOptions();
        public bool DrawLabels;
        public string Labeling = "";
        public bool FillByHatches;
        public string Hatching = "SOLID";
    }
}
