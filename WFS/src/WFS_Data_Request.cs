/*
 * Builds a WFS 2.0.0 GetFeature query from feature type names, an area, an output projection and a
 * paging range that the client sets between pages.
 */
using DotSpatial.Projections;
using GIS.Model;
using GML.OGC;

namespace WFS
{
    public class WFS_Data_Request : IPaginatedGisRequest
    {
        public WFS_Area Area { get; set; }
        public string Typenames { get; set; }
        public string Typename { get; set; }

        private readonly string service = "SERVICE=WFS";
        private readonly string request = "&REQUEST=GetFeature&VERSION=2.0.0";
        private int _startIndex;
        private int _count;
        public ProjectionInfo CRC;
        public WFS_Data_Request()
        {
            _startIndex = 0;
            // Count stays 0 until SetRange is called.
            _count = 0;
            CRC = null;
        }
        /// <summary>
        /// Throws WFS_Error_NotInitializedRequest unless CRC, Area and both type-name strings are
        /// set. The BBOX value ends with the area's own CRS, which may differ from SRSNAME.
        /// </summary>
        public override string ToString()
        {
            if (!IsInitialized()) throw new WFS_Error_NotInitializedRequest();
            return "?" + service + request +
                "&TYPENAMES=" + Typenames +
                "&TYPENAME=" + Typename +
                "&STARTINDEX=" + _startIndex +
                "&COUNT=" + _count +
                "&SRSNAME=" + new CRS(CRC).GmlValue +
                "&BBOX=" + Area.ToString();
        }

        private bool IsInitialized()
        {
            if (CRC == null) return false;
            if (Area == null) return false;
            if (string.IsNullOrEmpty(Typenames)) return false;
            if (string.IsNullOrEmpty(Typename)) return false;
            return true;
        }

        /// <summary>
        /// Called by WFS_Client before each page.
        /// </summary>
        public void SetRange(int startIndex, int count)
        {
            _startIndex = startIndex;
            _count = count;
        }
    }
}
