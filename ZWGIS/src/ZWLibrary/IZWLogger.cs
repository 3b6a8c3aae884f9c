/*
 * Sink for text messages; each implementation decides where they appear.
 */
namespace ZWLibrary
{
    public interface IZWLogger
    {
        void Log(string msg);
    }
}
