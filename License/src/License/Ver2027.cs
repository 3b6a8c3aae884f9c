namespace License
{
    /// <summary>
    /// Version 2027: display name "2027", code hash "27".
    /// </summary>
    public class Ver2027 : AppVer
    {
        public override string ToString()
        {
            return "2027";
        }

        public override string GetHash()
        {
            return "27";
        }
    }
}
