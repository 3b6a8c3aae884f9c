namespace License
{
    /// <summary>
    /// Version 2023: display name "2023", code hash "23".
    /// </summary>
    public class Ver2023 : AppVer
    {
        public override string ToString()
        {
            return "2023";
        }

        public override string GetHash()
        {
            return "23";
        }
    }
}
