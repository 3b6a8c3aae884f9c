/*
 * Regenerates the active drawing's display through its editor; a drawing must be open.
 */
using ZwSoft.ZwCAD.ApplicationServices;

namespace ZWLibrary
{
    public static class Regen
    {
        public static void Run()
        {
            Application.DocumentManager.MdiActiveDocument.Editor.Regen();
        }
    }
}
