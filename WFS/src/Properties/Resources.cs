using System.Drawing;

namespace WFS.Properties
{
    internal class Resources
    {
        /// <summary>
        /// Icon of the WFS import dialog: a blank placeholder
        /// </summary>
        internal static Bitmap wfs_import_large
        {
            // A new transparent 32x32 bitmap on every read; each caller owns and disposes its
            // copy.
            get { return new Bitmap(32, 32); }
        }
    }
}
