/*
 * Version 2018: ToString gives the year and GetHash its last two digits.
 */
namespace License
{
    public class Ver2018 : AppVer
    {
        public override string ToString()
        {
            return "2018";
        }

        public override string GetHash()
        {
            return "18";
        }
    }
}
