/*
 * Named list type for GisLayer entries; it adds no members.
 */
using System.Collections.Generic;

namespace GIS.Model
{
    public class GisLayers : List<GisLayer>
    {
    }
}
