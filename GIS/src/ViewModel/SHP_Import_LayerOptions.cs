namespace GIS.ViewModel
{
    /// <summary>
    /// Where the imported shapes go: all on Layer, or on the layer named by the value of the field Layer
    /// </summary>
    public class SHP_Import_LayerOptions
    {
        public enum LayeringMode { Default, ByField }

        public LayeringMode Mode = LayeringMode.Default;
        public string Layer = "GIS";
        public bool RandomColors;
    }
}
