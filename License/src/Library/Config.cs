/*
 * Stores one named section of configuration as string keys and string values, converting on read
 * and write. The Set overloads store numbers as text, and the As* readers parse them back with a
 * "." decimal separator, so Set(key, 2.5) reads back as 2.5 under any culture. Values that are
 * missing or cannot be parsed fall back to a default. The copy constructor shares the source's
 * dictionary, so later Set calls through either object show in both.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Library
{
    public class Config
    {
        protected Dictionary<String, String> _cfg { get; private set; }

        public String Name;

        /// <summary>
        /// The fixed "." separator lets Set(double) and AsDouble round-trip regardless of the
        /// machine culture.
        /// </summary>
        private System.Globalization.NumberFormatInfo format = new System.Globalization.NumberFormatInfo()
        { NumberDecimalSeparator ="."};
         
        private static Config _nullConfig;

        /// <summary>
        /// Property will return a object of NullConfig class. Purpose of this
        /// property is to return only one reference, to avoid situation when 
        /// prop retuns tones of objects with empty key-value collections.
        /// This can be and is crucial when instances are compared.
        /// </summary>
        public static Config NullConfig {
            get {
                if (_nullConfig == null) {
                    _nullConfig= new Config("");
                }
                return _nullConfig;
            }
        }

        public int Count {
            get
            {
                return _cfg.Count;
            }
        }

        public Config(String name)
        {
            Name = name;
            _cfg = new Dictionary<string, string>();
            
        }

        public Config(Config cfg) {
            Name = cfg.Name;
            // Copies the dictionary reference, not its entries.
            _cfg = cfg._cfg;
        }

        /// <summary>
        /// A section with no keys counts as not initialized, for example a header line followed by
        /// no parameters.
        /// </summary>
        public Boolean IsInitialized()
        {
            if (_cfg == null)
                return false;
            if (_cfg.Count == 0)
                return false;
            return true;
        }
        public Boolean Has(String param)
        {
            return _cfg.ContainsKey(param);

        }

        /// <summary>
        /// A missing key, a null or empty value, and a null param (its lookup throws and is caught
        /// here) all give "".
        /// </summary>
        public String AsString(String param)
        {
            try
            {
                if (!Has(param))
                    return "";
                String value = _cfg[param];
                if (String.IsNullOrEmpty(value))
                    return "";

                return value;
            }
            catch (Exception) {
                return "";
            }
        }
        public Double AsDouble(String param, double defval = 0)
        {
            String res = AsString(param);
            double val=0;
            // An empty or non-numeric value returns defval; for example "abc" gives 0 by default,
            // while "2.5" gives 2.5.
            if (!double.TryParse(res, System.Globalization.NumberStyles.Any, format, out val))
            {
                return defval;
            };
            return val;
        }
        public Boolean AsBool(String param, String trueVal = "+")
        {
            // The match is exact and case-sensitive, so with the default "+" a stored "yes" or a
            // missing key gives false.
            return AsString(param).Equals(trueVal);
        }
        /// <summary>
        /// wiele parametrow w konfiguracji okresla sie poprzez cyfry
        /// funkcja coraz rzadziej uzywana
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public int AsInt(String param)
        {
            String res = AsString(param);
            int i;
            // A missing or non-numeric value yields 0, which looks the same as a stored 0.
            if (!int.TryParse(res, System.Globalization.NumberStyles.Any, format, out i))
            {
                return 0;
            };
            return i;
        }

        public void Set(String key, double val) {
            _cfg[key] = val.ToString(format);
        }
        public void Set(String key, int val)
        {
            _cfg[key] = val.ToString();
        }
        public void Set(String key, String val)
        {
            _cfg[key] = val;
        }

    }
}
