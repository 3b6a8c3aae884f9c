using System;
using System.IO;
using System.Reflection;
using System.Resources;
using Library;

namespace WMS
{
    /// <summary>
    /// Texts of the plug-in's language pack (ZWGeoLP.dll beside this assembly); the GIS library's own texts
    /// where the pack has none
    /// </summary>
    public class WMS_Text : ITextProvider
    {
        private static ResourceManager resourceManager;
        private static GIS.Gis_Texts gis_Texts = new GIS.Gis_Texts();

        public string get(string ID)
        {
            // The pack is loaded once, on the first lookup, and shared by every instance. A
            // missing ZWGeoLP.dll throws here.
            if (resourceManager == null)
            {
                Assembly asm = Assembly.UnsafeLoadFrom(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "/ZWGeoLP.dll");
                resourceManager = new ResourceManager("LP.Properties.Resources", asm);
            }
            string txt = resourceManager.GetString(ID);
            // An empty text counts as missing and falls back to the GIS library.
            if (String.IsNullOrEmpty(txt))
                return gis_Texts.get(ID);
            return txt;
        }
    }
}
