using System;
using System.IO;
using System.Reflection;

namespace ZWGeo
{
    public class ZWGeoApp
    {
        public static string ApplicationName { get { return "ZWGis"; } }

        public static string Version { get { return "2026"; } }

        public static string AppData
        {
            get
            {
                return
                    System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) +
                    @"\Szansa\" + ApplicationName + "\\" + Version;
            }
        }
        
        public static string NamedProjectionsPath { get { return Path() + @"Configuration\Projections.cfg"; } }

        public static string PrjFilesPath { get { return Path() + @"Projections"; } }

        public static string LibrariesPath { get { return Path() + @"ZWMaps\"; } }

        internal static string Path()
        {
            return System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\";
        }
    }
}
