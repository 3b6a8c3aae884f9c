/*
 * Builds the GetMap URL for one layer from its public fields and the image size, and tells whether
 * the request is ready to send.
 */
using System;
using System.Linq;
using System.Globalization;
using DotSpatial.Projections;
using GIS.Model;
using Library;

namespace WMS
{
    /// <summary>
    /// WMS 1.1.1 GetMap request: one layer, its range (x, y as the coordinate system gives them)
    /// and the image size
    /// </summary>
    public class WMS_GetMap_Request : IWMSRequest, IGisRequest
    {
        string _server;
        int _width;
        int _height;
        public string Layer;
        public ProjectionInfo CRS;
        public BBox Range;

        public WMS_GetMap_Request(string server)
        {
            _server = server;
        }

        public override string ToString()
        {
            // Corners in invariant culture, e.g. min (10, 50) and max (11.5, 51) give
            // "10,50,11.5,51".
            string bbox = string.Join(",", new[] { Range.Min.X, Range.Min.Y, Range.Max.X, Range.Max.Y }
                .Select(v => v.ToString(CultureInfo.InvariantCulture)));
            // The text of WMSService comes first, then the parameters joined by &; an empty STYLES
            // asks for each layer's default style.
            return _server + "?" + new WMSService() + "&" + string.Join("&", new object[] {
                new WMSParam_Txt("VERSION", "1.1.1"),
                new WMSParam_Txt("LAYERS", Layer),
                new WMSParam_Txt("STYLES", ""),
                new WMSParam_Txt("SRS", "EPSG:" + CRS.AuthorityCode),
                new WMSParam_Txt("BBOX", bbox),
                new WMSParam_Txt("WIDTH", _width.ToString()),
                new WMSParam_Txt("HEIGHT", _height.ToString()),
                new WMSParam_Txt("FORMAT", "image/" + ImageExtension()) });
        }

        public string ImageExtension()
        {
            return "png";
        }

        /// <summary>
        /// ToString reads Range and CRS directly, so building the URI needs both set.
        /// </summary>
        public Uri URI()
        {
            return new Uri(ToString());
        }

        /// <summary>
        /// Adds a non-empty range and a positive image size to the checks of IsInitialized.
        /// </summary>
        public bool IsComplete()
        {
            return IsInitialized() && BBox.IsValid(Range) && _width > 0 && _height > 0;
        }

        public bool IsInitialized()
        {
            return !string.IsNullOrEmpty(_server) && !string.IsNullOrEmpty(Layer) && CRS != null;
        }

        /// <summary>
        /// Neither size is checked here; IsComplete rejects zero or negative values.
        /// </summary>
        public void SetImageSize(int W, int H)
        {
            _width = W;
            _height = H;
        }
    }
}
