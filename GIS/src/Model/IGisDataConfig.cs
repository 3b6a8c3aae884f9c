namespace GIS.Model
{
    /// <summary>
    /// Configuration (capabilities) of a GIS server
    /// </summary>
    public interface IGisDataConfig
    {
        bool IsValid { get; }
    }
}
