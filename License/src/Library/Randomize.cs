using System;

namespace Library
{
    public static class Randomize
    {
        private static Random _random = new Random();

        /// <summary>
        /// losowa liczba z przedzialu 0..max zapisana szesnastkowo na tylu znakach co max
        /// </summary>
        public static string calHex(int max)
        {
            // max is inclusive; for max 255 the width is two digits, so 10 gives "0A".
            return UIMath.DecToHex(_random.Next(max + 1), max.ToString("X").Length);
        }
    }
}
