using System.Windows.Forms;
using GIS.ViewModel;

namespace GIS.Shp
{
    /// <summary>
    /// Dialog of the shapefile import options
    /// </summary>
    public abstract class SHP_Import_dlg : Form
    {
        public abstract SHP_Import_options Options { get; set; }
    }
}
