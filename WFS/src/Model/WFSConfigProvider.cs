using GIS.Model;
using GIS.Utils;

namespace WFS.Model
{
    /// <summary>
    /// Downloads the server's WFS capabilities into path and reads them
    /// </summary>
    public class WFSConfigProvider : IGisConfigProvider
    {
        public IGisDataConfig Get(string server, string path, ref GisImport_Log log)
        {
            WFS_Client client = new WFS_Client(path, server, new WFS_Capabilities_Request(), ref log);
            // The download into path must finish before Load reads that file; the log is passed on
            // by reference.
            client.Evaluate();
            return new WFS_Capabilities_Reader().Load(path);
        }
    }
}
