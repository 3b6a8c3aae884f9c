/*
 * Server list that plugs a WFSConfigProvider into the shared GisServers base for loading
 * configurations.
 */
using GIS;
using GIS.Model;
using WFS.Model;

namespace WFS
{
    public class WFSServers : GisServers
    {
        public WFSServers(string servers, string cacheStore, string configurationsPath) : base(servers, new WFSConfigProvider(), cacheStore, configurationsPath)
        {
        }
    }
}
