/*
 * Appends each message as a line, prefixed with local time as yyyy-MM-dd HH:mm:ss, to the file at
 * path, creating its folder first.
 */
using System;
using System.IO;

namespace Library
{
    /// <summary>
    /// Logger dopisujacy linie do pliku tekstowego
    /// </summary>
    public class Logger_TxtFile : Logger
    {
        private string _path;

        public Logger_TxtFile(string path)
        {
            _path = path;
        }

        public override void Log(string msg)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(_path));
            File.AppendAllText(_path, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + msg + Environment.NewLine);
        }
    }
}
