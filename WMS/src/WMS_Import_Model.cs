/*
 * Supplies the base model's coordinate systems from the WMS capabilities; Capabilities must be set
 * first, and the default is the first SRS listed.
 */
using System.Collections.Generic;
using DotSpatial.Projections;
using GIS.Model;
using GML.OGC;

namespace WMS
{
    public class WMS_Import_Model : Gis_Import_Model
    {
        public WMS_Capabilities Capabilities;

        public WMS_Import_Model(ProjectionInfo activeProjection) : base(activeProjection)
        {
        }

        protected override ProjectionInfo ResponseDefaultCRS => CRS.ByGMLCode(Capabilities.CRSs[0]).Projection;
        protected override List<string> ResponseCRSs => Capabilities.CRSs;
    }
}
