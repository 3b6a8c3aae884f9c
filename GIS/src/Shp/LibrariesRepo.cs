/*
 * Lists every shapefile in the library folder and all its subfolders, sorted by full path; a
 * missing folder gives an empty list.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace GIS.Shp
{
    /// <summary>
    /// The shapefiles under a folder of map libraries
    /// </summary>
    public class LibrariesRepo : ILibrariesRepo
    {
        private string _path;

        public LibrariesRepo(string path)
        {
            _path = path;
        }

        public List<string> Maps()
        {
            if (!Directory.Exists(_path))
                return new List<string>();
            // Sorting gives a stable order, whatever order GetFiles returns.
            return Directory.GetFiles(_path, "*.shp", SearchOption.AllDirectories).OrderBy(p => p).ToList();
        }
    }
}
