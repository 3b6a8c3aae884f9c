using ZwSoft.ZwCAD.Runtime;

namespace ZWLibrary
{
    /// <summary>
    /// Base of the commands: its name and its help
    /// </summary>
    public abstract class Cmd
    {
        public virtual ErrorStatus Init()
        {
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
