using System;
using System.Data;
using ZwSoft.ZwCAD.Colors;
using ZwSoft.ZwCAD.DatabaseServices;

namespace ZWGIS
{
    /// <summary>
    /// Puts each shape on the layer named by the value of a field, a random colour a new layer when asked
    /// </summary>
    public class SHP_Importer_ByFieldLayerDecorator : ZWGisDecorator
    {
        private static Random random = new Random();
        private string _field;
        private bool _randomColors;

        public SHP_Importer_ByFieldLayerDecorator(string field, bool randomColors)
        {
            _field = field;
            _randomColors = randomColors;
        }

        public override void Decorate(Transaction tr, Entity entity, DataRow attributes, ObjectIdCollection holes)
        {
            Color color = _randomColors ? Color.FromRgb((byte)random.Next(256), (byte)random.Next(256), (byte)random.Next(256)) : null;
            setLayer(tr, entity, attributes[_field].ToString(), color);
        }
    }
}
