/*
 * Base of message printers; subclasses decide where Print writes.
 */
namespace ConstantsAndEnums
{
    public abstract class Printer
    {
        public abstract void Print(string msg);
    }
}
