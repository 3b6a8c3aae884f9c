/*
 * Version 2020: ToString gives the year and GetHash its last two digits.
 */
namespace License
{
    public class Ver2020 : AppVer
    {
        public override string ToString()
        {
            return "2020";
        }

        public override string GetHash()
        {
            return "20";
        }
    }
}
