/*
 * Wraps a config file path and separator. Each read of Configs reloads the file through
 * ConfigFactory into a new list of sections. When the file is missing, it invokes FileNotFound if
 * that is set and returns null.
 */
using System;
using System.IO;
using System.Linq;

namespace Library
{
    public class Config_Reader
    {
        protected String Path;
        protected String Separator;
        public Action<String> FileNotFound;

        public Configs Configs
        {
            get
            {
                if (!File.Exists(Path))
                {
                    FileNotFound?.Invoke(Path);
                    return null;
                }

                return new ConfigFactory(File.ReadAllLines(Path).ToList(),Separator).Get();
                    
            }
        }
        public Config_Reader(String configPath, String separator="=")
        {
            Path = configPath;
            Separator = separator;
        }
    }
}
