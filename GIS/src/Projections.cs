using System.Collections.Generic;
using DotSpatial.Projections;

namespace GIS
{
    /// <summary>
    /// Named projections (Configuration\Projections.cfg)
    /// </summary>
    public class Projections : List<ProjectionInfo>
    {
    }
}
