/*
 * Drop-down list of coordinate systems. Fill keeps the given projections in their order and labels
 * each with its EPSG code and the name of a named projection that has the same code, or with its
 * own name when none matches. It then selects one item. CRC maps the selected index back into that
 * same list.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DotSpatial.Projections;

namespace GIS.Dialog
{
    /// <summary>
    /// Coordinate systems to choose from, shown by their names from the named projections
    /// </summary>
    public class Gis_CRSBox : ComboBox
    {
        private List<ProjectionInfo> _projections = new List<ProjectionInfo>();

        public Gis_CRSBox()
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
        }

        public ProjectionInfo CRC
        {
            get { return SelectedIndex < 0 ? null : _projections[SelectedIndex]; }
        }

        public void Fill(List<ProjectionInfo> projections, Projections named, ProjectionInfo selected)
        {
            _projections = projections;
            Items.Clear();
            foreach (ProjectionInfo p in projections)
                Items.Add((named.FirstOrDefault(n => n.AuthorityCode == p.AuthorityCode) ?? p).Name + " (EPSG:" + p.AuthorityCode + ")");
            Select(selected);
        }

        public void Select(ProjectionInfo p)
        {
            int i = p == null ? -1 : _projections.FindIndex(x => x.AuthorityCode == p.AuthorityCode);
            // A null or unmatched choice falls back to the first item when there are items. With
            // an empty list the index stays -1, and CRC then gives null.
            SelectedIndex = i < 0 && Items.Count > 0 ? 0 : i;
        }
    }
}
