using System.Collections.Generic;

namespace GIS.Shp
{
    /// <summary>
    /// Map libraries: shapefiles to choose from
    /// </summary>
    public interface ILibrariesRepo
    {
        List<string> Maps();
    }
}
