/*
 * Maps command names to help IDs read once from help.cfg in the plug-in folder into a static
 * table. Only lines with exactly two tab-separated fields are kept. A read error, or a duplicate
 * key that makes Hashtable.Add throw, is printed and ends loading with the entries read so far.
 * Get returns an empty string for an unknown name.
 */
using System;
using System.Collections;
using System.IO;

namespace ZWGeo
{
    public class ZWGeo_HelpCFG
    {
        private static Hashtable _cfg;

        internal ZWGeo_HelpCFG()
        {
            if (_cfg == null)
            {
                _cfg = new Hashtable();
                load();
            }
        }

        protected void load()
        {
            try
            {
                string[] lines = File.ReadAllLines(path());
                foreach (string line in lines)
                {
                    string[] parts = line.Split(new char[] { '\t' });
                    if (parts.Length == 2)
                        _cfg.Add(parts[0], parts[1]);
                }
            }
            catch (Exception e)
            {
                ZWLibrary.ZWPrinter.Print(e.Message);
            }
        }

        private string path()
        {
            return ZWGeoApp.Path() + "help.cfg";
        }

        public static string Get(string cfgname)
        {
            new ZWGeo_HelpCFG();
            if (_cfg == null)
                return "";
            object obj = _cfg[cfgname];
            if (obj == null)
                return "";
            return obj.ToString();
        }

    }
}
