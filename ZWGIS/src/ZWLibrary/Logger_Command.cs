using Library;

namespace ZWLibrary
{
    /// <summary>
    /// Logger writing to the host's command line
    /// </summary>
    public class Logger_Command : Logger
    {
        public override void Log(string msg)
        {
            ZWPrinter.NewLine();
            ZWPrinter.Print(msg);
        }
    }
}
