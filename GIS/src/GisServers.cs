/*
 * Lists server addresses from a text file and gets each server's configuration through the
 * provider, passing it a cache file path under the configurations folder. The cache store maps
 * each address to a numbered key (server0, server1, ...). An address seen for the first time gets
 * the next number, and the store is saved at once so later calls reuse the same file. The log is
 * passed by reference, so the provider may replace it.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GIS.Model;
using GIS.Utils;
using Library;

namespace GIS
{
    /// <summary>
    /// Servers listed in the servers file (one address a line, ';' starts a comment).
    /// The configuration of each server is downloaded into configurationsPath, into the file
    /// serverN.xml, N being the number the cache store (Configurations.cfg) keeps for its address.
    /// </summary>
    public class GisServers : IServersRepository
    {
        private const string CACHE_SECTION = "Configurations";
        private string _serversFile;
        private string _cacheStore;
        private string _configurationsPath;
        private IGisConfigProvider _provider;
        private GisImport_Log _log;

        public GisServers(string serversFile, IGisConfigProvider provider, string cacheStore, string configurationsPath)
        {
            _serversFile = serversFile;
            _provider = provider;
            _cacheStore = cacheStore;
            _configurationsPath = configurationsPath;
        }

        public IGisConfigProvider configProvider => _provider;

        public GisImport_Log Log { get => _log; set => _log = value; }

        public List<string> Addresses
        {
            get
            {
                if (!File.Exists(_serversFile))
                    return new List<string>();
                return File.ReadAllLines(_serversFile).Select(l => l.Trim())
                    .Where(l => l.Length > 0 && !l.StartsWith(";")).ToList();
            }
        }

        public IGisDataConfig GetConfig(string address)
        {
            // The path is built by plain concatenation, so configurationsPath must end with a
            // directory separator.
            return _provider.Get(address, _configurationsPath + cachedFile(address), ref _log);
        }

        private string cachedFile(string address)
        {
            Config cache = new Config_Reader(_cacheStore).Configs?.Get(CACHE_SECTION).FirstOrDefault() ?? new Config(CACHE_SECTION);
            for (int i = 0; i < cache.Count; i++)
                if (cache.AsString("server" + i) == address)
                    return "server" + i + ".xml";
            // Numbering assumes the section holds only serverN keys counted from 0. For example,
            // with server0 and server1 stored, Count is 2 and a new address becomes server2.xml.
            string key = "server" + cache.Count;
            cache.Set(key, address);
            new Config_Saver(_cacheStore).Save(cache);
            return key + ".xml";
        }
    }
}
