/*
 * Gives the tests the local MapServer address, a fresh temporary directory for each test, and an
 * import log written into that directory.
 */
using System;
using System.IO;
using GIS.Utils;
using Library;

namespace ZWGeo.Tests
{
    /// <summary>
    /// The local MapServer started by stubs/mapserver/server.sh (port: ZWGEO_MAPSERVER_PORT)
    /// </summary>
    static class MapServer
    {
        /// <summary>
        /// Port 8081 is used when ZWGEO_MAPSERVER_PORT is unset.
        /// </summary>
        public static string Address => "http://127.0.0.1:" + (Environment.GetEnvironmentVariable("ZWGEO_MAPSERVER_PORT") ?? "8081") + "/mapserv";

        public static string NewDir()
        {
            // The trailing slash lets callers append file names directly.
            string dir = Path.Combine(Path.GetTempPath(), "zwgeo-tests", Path.GetRandomFileName()) + "/";
            Directory.CreateDirectory(dir);
            return dir;
        }

        public static GisImport_Log Log(string dir)
        {
            return new GisImport_Log(new Logger_TxtFile(dir + "test.log"), "test");
        }
    }
}
