// Stand-in for ZWCAD's ZwSoft.ZwCAD.Internal: only the members ZWGeo calls.
namespace ZwSoft.ZwCAD.Internal
{
    public static class Utils
    {
        /// <summary>the stand-in keeps no undo history</summary>
        public static void SetUndoMark(bool flag)
        {
        }
    }
}
