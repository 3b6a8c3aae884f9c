using ZwSoft.ZwCAD.Runtime;

namespace ZWLibrary
{
    /// <summary>
    /// Base of the commands: its name and its help
    /// </summary>
    public abstract class Cmd
    {
        /// <summary>
        /// registers the command's help topic with the host, so that F1 while it runs opens it
        /// </summary>
        public virtual ErrorStatus Init()
        {
            if (!string.IsNullOrEmpty(helpID()))
                ZwSoft.ZwCAD.Internal.Utils.SetFunHelp(cmdname(), helppath(), helpID());
            return ErrorStatus.OK;
        }

        public abstract string cmdname();

        public virtual string helppath()
        {
            return "";
        }

        public virtual string helpID()
        {
            return "";
        }
    }
}
