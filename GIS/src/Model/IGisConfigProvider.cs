using GIS.Utils;

namespace GIS.Model
{
    /// <summary>
    /// Downloads the configuration of a server into path and reads it
    /// </summary>
    public interface IGisConfigProvider
    {
        IGisDataConfig Get(string server, string path, ref GisImport_Log log);
    }
}
