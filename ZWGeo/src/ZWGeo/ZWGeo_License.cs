using License;
using ZWLibrary;
using System.Windows.Forms;
using ZwSoft.ZwCAD.Runtime;
using ZwSoft.ZwCAD.ApplicationServices;
using ZwSoft.ZwCAD.Geometry;

namespace ZWGeo
{
    /// <summary>
    /// License passed to ShpPanel and checked by ZWGeo_cmd. As shown, IsActive always returns true.
    /// </summary>
    public class ZWGeo_License : ILicense
    {
        /// <summary>
        /// Get information if the license is still active
        /// </summary>
        public override bool IsActive()
        {
            return true;
        }
    }
}
