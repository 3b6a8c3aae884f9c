/*
 * Builds a Projections collection from a configuration file: each section gives an EPSG code, and
 * the matching ProjectionInfo is renamed to the section's name. When the reader gives no configs,
 * the collection comes back empty.
 */
using DotSpatial.Projections;
using Library;

namespace GIS.CRC
{
    public static class NamedProjections
    {
        /// <summary>
        /// Reads sections [name] with EPSG=code; codes unknown here are left out
        /// </summary>
        public static Projections Read(string path)
        {
            Projections projections = new Projections();
            Configs cfgs = new Config_Reader(path).Configs;
            if (cfgs == null)
                return projections;
            foreach (Config cfg in cfgs)
            {
                ProjectionInfo p = ProjectionInfo.FromEpsgCode(cfg.AsInt("EPSG"));
                // When FromEpsgCode gives null for a code, that section is skipped, so there can
                // be fewer projections than sections.
                if (p == null)
                    continue;
                p.Name = cfg.Name;
                projections.Add(p);
            }
            return projections;
        }
    }
}
