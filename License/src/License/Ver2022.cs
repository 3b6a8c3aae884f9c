/*
 * Version 2022: ToString gives the year and GetHash its last two digits.
 */
namespace License
{
    public class Ver2022 : AppVer
    {
        public override string ToString()
        {
            return "2022";
        }

        public override string GetHash()
        {
            return "22";
        }
    }
}
