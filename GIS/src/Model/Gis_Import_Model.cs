using System.Collections.Generic;
using System.Linq;
using DotSpatial.Projections;
using GML.OGC;

namespace GIS.Model
{
    /// <summary>
    /// What the import dialog shows of a server's response: its coordinate systems
    /// </summary>
    public abstract class Gis_Import_Model
    {
        private ProjectionInfo _active;

        public Gis_Import_Model(ProjectionInfo active)
        {
            _active = active;
        }

        protected abstract ProjectionInfo ResponseDefaultCRS { get; }

        protected abstract List<string> ResponseCRSs { get; }

        /// <summary>
        /// Coordinate systems of the response known here
        /// </summary>
        public List<ProjectionInfo> Projections
        {
            get { return ResponseCRSs.Select(c => CRS.ByGMLCode(c).Projection).Where(p => p != null).ToList(); }
        }

        /// <summary>
        /// The active drawing's system when the server gives it, else the server's default
        /// </summary>
        public ProjectionInfo CRC
        {
            get { return Projections.FirstOrDefault(p => _active != null && p.AuthorityCode == _active.AuthorityCode) ?? ResponseDefaultCRS; }
        }

        public bool ResponseContainsFixedProjection()
        {
            return Projections.Count == 1;
        }
    }
}
