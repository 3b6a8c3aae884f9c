/*
 * Base of loggers; subclasses decide where Log writes.
 */
namespace Library
{
    public abstract class Logger
    {
        public abstract void Log(string msg);
    }
}
