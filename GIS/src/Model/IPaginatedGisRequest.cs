/*
 * Request that can be limited to count items, starting at startIndex.
 */
namespace GIS.Model
{
    public interface IPaginatedGisRequest : IGisRequest
    {
        void SetRange(int startIndex, int count);
    }
}
