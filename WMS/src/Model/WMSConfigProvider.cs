/*
 * Downloads a WMS server's GetCapabilities document (version 1.1.1) into path and wraps it as
 * WMS_Capabilities.
 */
using System;
using System.Threading;
using GIS.Model;
using GIS.Utils;

namespace WMS.Model
{
    /// <summary>
    /// Downloads the server's WMS capabilities into path and reads them
    /// </summary>
    public class WMSConfigProvider : IGisConfigProvider
    {
        public IGisDataConfig Get(string server, string path, ref GisImport_Log log)
        {
            // server must be the endpoint without a query string, since the parameters follow a
            // '?'.
            string url = server + "?SERVICE=WMS&VERSION=1.1.1&REQUEST=GetCapabilities";
            log.Downloading(url);
            try
            {
                using (var client = new HttpClientDownloadWithProgress(url, path, CancellationToken.None))
                    client.StartDownload().Wait();
                log.DownloadComplete();
            }
            catch (Exception e)
            {
                // A failed download is only logged; the capabilities returned then read whatever
                // file is at path, and are invalid if there is none.
                log.Exception(e);
            }
            return new WMS_Capabilities(path);
        }
    }
}
