namespace License
{
    /// <summary>
    /// Version 2025: display name "2025", code hash "25".
    /// </summary>
    public class Ver2025 : AppVer
    {
        public override string ToString()
        {
            return "2025";
        }

        public override string GetHash()
        {
            return "25";
        }
    }
}
