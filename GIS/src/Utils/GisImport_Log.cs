/*
 * Writes import messages to a Logger, each prefixed by the command name and a colon. There is
 * fixed wording for downloads, exceptions and an invalid range.
 */
using System;
using Library;

namespace GIS.Utils
{
    /// <summary>
    /// Log of a GIS import command
    /// </summary>
    public class GisImport_Log
    {
        private Logger _logger;
        private string _commandName;

        public GisImport_Log(Logger logger, string commandName)
        {
            _logger = logger;
            _commandName = commandName;
        }

        public void Print(string msg)
        {
            _logger.Log(_commandName + ": " + msg);
        }

        public void Downloading(string url)
        {
            Print("downloading " + url);
        }

        public void DownloadComplete()
        {
            Print("download complete");
        }

        public void ProgressChanged(long? totalFileSize, long totalBytesDownloaded, double? progressPercentage)
        {
            // Prints only once the downloaded count equals the Content-Length. With no known
            // length the lifted comparison against null is false, so nothing is printed.
            if (totalFileSize == totalBytesDownloaded)
                Print(totalBytesDownloaded + " bytes downloaded");
        }

        public void Exception(Exception e)
        {
            Print(e.GetType().Name + ": " + e.Message);
        }

        public void NullRangeSelected()
        {
            Print("no valid range selected");
        }
    }
}
