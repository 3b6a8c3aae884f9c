using System.Collections.Generic;

namespace ZWGIS.WMS
{
    /// <summary>
    /// Sizes (pixels of the longer side) of the map images offered
    /// </summary>
    public class WMS_ImagesSizesRepo
    {
        public List<int> Sizes()
        {
            return new List<int> { 512, 1024, 2048, 4096 };
        }
    }
}
