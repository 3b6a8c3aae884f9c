/*
 * Writes text to the active drawing's command line; with no drawing open, the null-conditional
 * call makes every print, newlines and exception messages included, do nothing.
 */
using System;
using ZwSoft.ZwCAD.ApplicationServices;

namespace ZWLibrary
{
    /// <summary>
    /// Prints on the command line
    /// </summary>
    public static class ZWPrinter
    {
        public static void NewLine()
        {
            Print("\n");
        }

        public static void Print(string msg)
        {
            Application.DocumentManager.MdiActiveDocument?.Editor.WriteMessage(msg);
        }

        public static void Print(Exception e)
        {
            Print(e.Message);
        }
    }
}
