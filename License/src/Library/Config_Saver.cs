using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Library
{
    /// <summary>
    /// Klasa zapisuje config do pliku
    /// </summary>
    public class Config_Saver
    {
        String Path;
        public Config_Saver(String path)
        {
            Path = path;
        }
        /// <summary>
        /// Subclass only to reach the protected _cfg; it shares the dictionary of the config it
        /// wraps.
        /// </summary>
        class Config_ToStringsConverter : Config
        {
            public Config_ToStringsConverter(Config cfg):base(cfg)
            {
            }
            public List<String> ToStrings()
            {
                var res = new List<String>();

                //set up name of ini helper
                res.Add("[" + Name + "]");

                //set up rest of helpers.

                foreach (var v in _cfg)
                    res.Add(v.Key + "=" + v.Value);

                return res;
            }
        }

        /// <summary>
        /// config saving is pretty easy.
        /// </summary>
        /// <param name="cfg">object to save into the file</param>
        public void Save(Config cfg)
        {
            Config_ToStringsConverter cfg_ts = new Config_ToStringsConverter(cfg);
            var lines = cfg_ts.ToStrings();
            // Replaces any existing file at Path.
            File.WriteAllLines(Path, lines.ToArray());
                
        
        }
    }
}
