using Library;

namespace GIS.Dialog
{
    /// <summary>
    /// What the user chose in the import dialog, remembered for its next run
    /// </summary>
    public class Gis_Import_dlg_state
    {
        public string Server;
        public int CRS;
        public bool Inverted;
        public BBox Range;
    }
}
