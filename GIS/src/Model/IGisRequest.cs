namespace GIS.Model
{
    /// <summary>
    /// Request sent to a GIS server; ToString gives the query
    /// </summary>
    public interface IGisRequest
    {
    }
}
