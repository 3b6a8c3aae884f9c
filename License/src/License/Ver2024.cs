namespace License
{
    /// <summary>
    /// Version 2024: display name "2024", code hash "24".
    /// </summary>
    public class Ver2024 : AppVer
    {
        public override string ToString()
        {
            return "2024";
        }

        public override string GetHash()
        {
            return "24";
        }
    }
}
