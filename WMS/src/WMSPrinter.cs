using ConstantsAndEnums;

namespace WMS
{
    /// <summary>
    /// Where the WMS code reports what it sends (set by the module that loads it)
    /// </summary>
    public static class WMSPrinter
    {
        /// <summary>
        /// Stays null until assigned, so every read must check it.
        /// </summary>
        public static Printer _printer;
    }
}
