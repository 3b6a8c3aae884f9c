/*
 * Logger that writes each message to the debug output.
 */
using System.Diagnostics;
using ZWLibrary;

namespace ZWGIS
{
    public class Gis_Debug_Logger : IZWLogger
    {
        public void Log(string msg)
        {
            Debug.WriteLine(msg);
        }
    }
}
