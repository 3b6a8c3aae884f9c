/*
 * Event data carrying a file path that is set once at construction.
 */
using System;
namespace Library
{
    public class FileSelectedEventArgs:EventArgs
    {
        public String Path { get;}
        public FileSelectedEventArgs(String p)
        {
            Path = p;
        }
    }
}
