/*
 * Moves every drawn shape onto one fixed layer through setLayer with no colour, whatever its
 * attributes.
 */
using System.Data;
using ZwSoft.ZwCAD.DatabaseServices;

namespace ZWGIS
{
    /// <summary>
    /// Puts all the shapes on one layer
    /// </summary>
    public class SHP_Importer_LayerDecorator : ZWGisDecorator
    {
        private string _layer;

        public SHP_Importer_LayerDecorator(string layer)
        {
            _layer = layer;
        }

        public override void Decorate(Transaction tr, Entity entity, DataRow attributes, ObjectIdCollection holes)
        {
            // Holes follow this layer, because the decorator list copies each shell's layer to its
            // holes.
            setLayer(tr, entity, _layer, null);
        }
    }
}
