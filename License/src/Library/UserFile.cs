/*
 * Builds a random file name in dir with the given extension; no file is created.
 */
using System.IO;

namespace Library
{
    public static class UserFile
    {
        public static string RandomFileName(string dir, string ext)
        {
            return Path.ChangeExtension(Path.Combine(dir, Path.GetRandomFileName()), ext);
        }
    }
}
