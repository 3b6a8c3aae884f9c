using ZwSoft.ZwCAD.Runtime;

namespace ZWGIS
{
    /// <summary>
    /// Command of the GIS module
    /// </summary>
    public abstract class Gis_cmd : ZWLibrary.Cmd
    {
        public ErrorStatus initialize()
        {
            return Init();
        }
    }
}
