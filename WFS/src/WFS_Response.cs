/*
 * Loads an XML document from a path; a null, empty or missing path leaves xdoc null.
 */
using System.IO;
using System.Xml.Linq;

namespace WFS
{
    public class WFS_Response
    {
        protected XDocument xdoc;

        public WFS_Response(string path)
        {
            if (string.IsNullOrEmpty(path)) return;

            if (!File.Exists(path)) return;

            xdoc = XDocument.Load(path);
        }
    }
}
