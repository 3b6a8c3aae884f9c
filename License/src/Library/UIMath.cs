using System;

namespace Library
{
    public static class UIMath
    {
        /// <summary>
        /// liczba dziesietna zapisana szesnastkowo na podanej ilosci znakow
        /// </summary>
        public static string DecToHex(int value, int digits)
        {
            // digits is a minimum width: (10, 4) gives "000A", (300, 1) gives "12C".
            return value.ToString("X" + digits);
        }

        public static long HexToDec(string hex)
        {
            // Parses base 16; an optional "0x" prefix is accepted.
            return Convert.ToInt64(hex, 16);
        }
    }
}
