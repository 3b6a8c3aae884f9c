/*
 * Version 2019: ToString gives the year and GetHash its last two digits.
 */
namespace License
{
    public class Ver2019 : AppVer
    {
        public override string ToString()
        {
            return "2019";
        }

        public override string GetHash()
        {
            return "19";
        }
    }
}
