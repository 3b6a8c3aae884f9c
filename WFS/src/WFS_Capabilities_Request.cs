/*
 * Query string appended to a server address to fetch WFS capabilities.
 */
using GIS.Model;

namespace WFS
{
    public class WFS_Capabilities_Request : IGisRequest
    {
        public override string ToString()
        {
            return "?Service=WFS&Request=GetCapabilities";
        }
    }
}
