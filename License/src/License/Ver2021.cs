/*
 * Version 2021: ToString gives the year and GetHash its last two digits.
 */
namespace License
{
    public class Ver2021 : AppVer
    {
        public override string ToString()
        {
            return "2021";
        }

        public override string GetHash()
        {
            return "21";
        }
    }
}
