/*
 * Contract for reading a server configuration from a file path.
 */
namespace GIS.Model
{
    public interface IGisCapabilitiesReader
    {
        IGisDataConfig Load(string path);
    }
}
