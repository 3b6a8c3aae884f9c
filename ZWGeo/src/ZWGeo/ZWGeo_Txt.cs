/*
 * Supplies the plug-in's localized strings from the resource assembly ZWGeoLP.dll in the plug-in
 * folder, loaded into a static ResourceManager on first use. Unlike CSText, there is no fallback,
 * so an unknown ID yields null from GetString. If loading failed, the manager stays null and the
 * next get retries the load. A failing lookup shows the error and returns "failed to load
 * resource" followed by the ID.
 */
using System;
using System.Text;

using System.Resources;
using System.Reflection;
using Library;
using System.Windows.Forms;

namespace ZWGeo
{
    class ZWGeo_Txt : ITextProvider
    {
        private static ResourceManager resourceManager;

        public static string Get(string ID)
        {
            return new ZWGeo_Txt().get(ID);
        }
        public string get(string ID)
        {
            if (resourceManager == null)
            {
                initResources();
            }
            try
            {
                return resourceManager.GetString(ID);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message,
                    "",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Question);
            }
            return "failed to load resource" + ID;
        }

        private void initResources()
        {
            try
            {
                Assembly asm = Assembly.UnsafeLoadFrom(ZWGeoApp.Path() + "ZWGeoLP.dll");
                resourceManager = new ResourceManager("LP.Properties.Resources", asm);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message,
                    "",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Question);
            }
        }
    }
}
