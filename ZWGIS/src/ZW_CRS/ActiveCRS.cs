using DotSpatial.Projections;

namespace ZW_CRS
{
    /// <summary>
    /// Coordinate system of the drawing (PL-1992 unless set)
    /// </summary>
    public static class ActiveCRS
    {
        public static ProjectionInfo CRS { get; set; } = ProjectionInfo.FromEpsgCode(2180);
    }
}
