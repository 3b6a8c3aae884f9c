/*
 * Configures the base GIS server collection with a new WMSConfigProvider for WMS.
 */
using GIS;
using GIS.Model;
using WMS.Model;

namespace WMS
{
    public class WMSServers : GisServers
    {
        public WMSServers(string path, string cacheStore, string configurationsPath) : base(path, new WMSConfigProvider(), cacheStore, configurationsPath)
        {
        }
    }
}
