/*
 * Supplies localized strings for the coordinate calculator. The first lookup loads the resource
 * assembly CSCalc_LP.dll from the folder of the running assembly into a static ResourceManager
 * that all instances share. Each ID is looked up there first. When that lookup yields null or an
 * empty string, the text comes from a static GIS.Gis_Texts instead, so IDs missing from the
 * calculator resources still resolve. Load and lookup errors are shown in a message box rather
 * than thrown.
 */
using System;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Text;

using ZwSoft.ZwCAD.EditorInput;
using ZW_CRS;
using System.Windows.Forms;

namespace ZWCSCalculator
{
    class CSText : Library.ITextProvider
    {
        private static ResourceManager resourceManager;
        private static GIS.Gis_Texts gis_Texts = new GIS.Gis_Texts();
        
        public static string Get(string ID)
        {
            return new CSText().get(ID);
        }
        public string get(string ID)
        {
            if (resourceManager == null)
            {
                initResources();
            }
            try
            {
                string txt = resourceManager.GetString(ID);
                if (String.IsNullOrEmpty(txt))
                    return gis_Texts.get(ID);
                return txt;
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
                Assembly assembly = Assembly.UnsafeLoadFrom(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\CSCalc_LP.dll");
                resourceManager = new ResourceManager("LP.Properties.Resources", assembly);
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
