using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Klasy opisujaca functionalnosci pozwalajaca incjonowac opakowanie odczytu pliku konfiguracyjnego.
/// </summary>
namespace Library
{
    public class ConfigFactory
    {
        List<String> content;
        Configs _configs;
        Config _active;
        String Separator;
        public ConfigFactory(List<String> content,String sep="=")
        {
            this.content = content;
            _configs = new Configs();
            Separator = sep;
        }

        private void read()
        {
            foreach (var line in content)
            {
                // Comments after ';' are cut and whitespace trimmed before the line is classified.
                String l = removeTrashes(line);
                
                //skip empty lines
                if (String.IsNullOrEmpty(l))
                    continue;

                //ret the new header
                if (isHeader(l))
                {
                    // The section being filled is stored before the new one starts.
                    finishLastConfig();
                    createNewConfig(l);
                    continue;
                }
                addParam(l);
            }
            // Without this the last section of the content would be lost.
            finishLastConfig();
        }
        private Boolean isHeader(String l)
        {
            l = l.ToUpper();
            
            //[] must be there
            if (l.IndexOf("[") < 0)
                return false;
            if (l.IndexOf("]") < 0)
                return false;
            //opening tag index cant be a last sign of line
            if (l.IndexOf("[") > l.IndexOf("]"))
                return false;
            return true;
        }
        private void addParam(String l)
        {
            
            // Each character of Separator splits; empty pieces are dropped, so "a==b" gives key
            // "a" and value "b".
            String[] hash = l.Split(Separator.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            if (hash.Length < 2)
                return;
            var cuttedL = hash.ToList();
            cuttedL.RemoveAt(0);
            // Pieces after the key are joined back, so "a=b=c" gives value "b=c"; lines without a
            // value are skipped.
            var wartosc = String.Join(Separator, cuttedL);
            wartosc = wartosc.Trim();
            //cut off whitespaces
            add(hash[0].Trim(), wartosc);

        }

        private void add(String param, String val) {
            if (_active == null) {
                // Parameters before the first header go into an unnamed config.
                _active = new Config("");
            }
            _active.Set(param, val);
        }

        private void createNewConfig(String l)
        {
            int si = l.IndexOf("[");
            int se = l.IndexOf("]");
            // The name keeps its case and is the text between the first '[' and the first ']',
            // e.g. "[Server] x" gives "Server".
            String name = l.Substring(
                si + 1, se - si - 1);
            _active = new Config(name);
        }

        // there is a difficult decision here. When new line isnt readed
        // the last object is finalized. should we leave this object in main queue
        // and in other case - we would be creatiing always a new object.
        // we will be pooling objects by the names then.
        private void finishLastConfig()
        {
            if (_active == null)
                return;
            _configs.Add(_active);
            _active = null;
        }

        /// <summary>
        /// removes part of loaded string wchic doesnt have 
        /// any meaning intepretationalwise. Doing that createas a space
        /// in damon where it is easier to objecivate vriables to handle
        /// objects
        /// </summary>
        /// <param name="line">The line which will be modified.   
        /// Does nothing when separator is not included in line.
        /// </param>
        /// <returns> prunned line </returns>
        private String removeTrashes(String line)
        {
         
            // Everything from the first ';' is dropped, including a ';' inside a value: "a=b;c"
            // gives "a=b".
            if (line.Contains(";"))
            {
                int index = line.IndexOf(";",
                    StringComparison.InvariantCultureIgnoreCase);
                if (index >= 0)
                    line = line.Substring(0, index);
            }
            line = line.Trim();
            return line;

        }
        public Configs Get (String header)
        {
            // Content is parsed on every Get call, not once.
            read();
            return _configs.Get(header);
        }

        public Configs Get()
        {
            read();
            return _configs;
        }
    }
}
