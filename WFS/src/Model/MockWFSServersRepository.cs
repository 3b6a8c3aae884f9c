/*
 * Supplies WFS server configurations by passing each server name to a new WFSConfigProvider, along
 * with a fresh random .xml file name under c:\temp and the shared log.
 */
using GIS.Model;
using GIS.Utils;
using Library;

namespace WFS.Model
{
    public class MockWFSServersRepository : IServersRepository
    {
        private GisImport_Log _log;

        public IGisConfigProvider configProvider => new WFSConfigProvider();

        public GisImport_Log Log { get => _log; set => _log = value; }

        private string RandomizedFilename => UserFile.RandomFileName(@"c:\temp", ".xml");
        public IGisDataConfig GetConfig(string serverName)
        {
            return configProvider.Get(serverName, RandomizedFilename, ref _log);
        }
    }
}
