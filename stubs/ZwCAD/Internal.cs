// Stand-in for ZWCAD's ZwSoft.ZwCAD.Internal: only the members ZWGeo calls.
namespace ZwSoft.ZwCAD.Internal
{
    public static class Utils
    {
        /// <summary>the stand-in keeps no undo history, only whether a command's undo group is open</summary>
        public static bool UndoMarkOpen { get; private set; }

        public static void SetUndoMark(bool flag)
        {
            UndoMarkOpen = flag;
        }

        /// <summary>the help file and topic that F1 opens while the command runs</summary>
        public static void SetFunHelp(string command, string helpFile, string topic)
        {
            Host.help[command] = new[] { helpFile, topic };
        }
    }
}
