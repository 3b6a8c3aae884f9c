/*
 * Sends ZOOM Extents to the active drawing as typed input; the trailing space ends the command.
 */
using ZwSoft.ZwCAD.ApplicationServices;

namespace ZWLibrary
{
    public static class Zoom
    {
        public static void Extends()
        {
            Application.DocumentManager.MdiActiveDocument.SendStringToExecute("_.ZOOM _E ", true, false, false);
        }
    }
}
