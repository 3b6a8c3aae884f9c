namespace License
{
    /// <summary>
    /// Version 2026: display name "2026", code hash "26".
    /// </summary>
    public class Ver2026 : AppVer
    {
        public override string ToString()
        {
            return "2026";
        }

        public override string GetHash()
        {
            return "26";
        }
    }
}
