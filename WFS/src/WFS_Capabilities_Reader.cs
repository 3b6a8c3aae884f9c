/*
 * Loads a capabilities document from disk, giving null when the file is missing.
 */
using GIS.Model;
using System.IO;

namespace WFS
{
    class WFS_Capabilities_Reader : IGisCapabilitiesReader
    {
        public IGisDataConfig Load(string path)
        {
            if (!File.Exists(path))
            {
                return null;
            }
            return new WFS_Capabilities_Response(path);
        }
    }
}
