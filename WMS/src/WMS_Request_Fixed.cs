/*
 * Wraps a prebuilt WMS request whose URI is the server string followed directly by the request
 * string. The image extension is fixed at png, and SetImageSize changes nothing.
 */
using System;
using GIS.Model;

namespace WMS
{
    public class WMS_Request_Fixed : IWMSRequest, IGisRequest
    {
        string _server;
        string _request;

        public WMS_Request_Fixed(string server, string request)
        {
            _server = server;
            _request = request;
        }

        public override string ToString()
        {
            return _server + _request;
        }

        public string ImageExtension()
        {
            return "png";
        }

        public Uri URI()
        {
            // Throws UriFormatException when the joined text is not a valid absolute URI.
            return new Uri(ToString());
        }


        public bool IsComplete()
        {
            return IsInitialized();
        }

        /// <summary>
        /// Checks only that both parts are non-empty, not that they form a URI.
        /// </summary>
        public bool IsInitialized()
        {
            if (string.IsNullOrEmpty(_server))
                return false;

            if (string.IsNullOrEmpty(_request))
                return false;

            return true;
        }

        public void SetImageSize(int W, int H)
        {
        }

    }
}
