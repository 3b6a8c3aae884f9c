/*
 * Adds a predefined-pattern hatch to each closed polyline. The shape is its outermost loop and
 * each hole is added as a further loop, so the holes stay unfilled.
 */
using System.Data;
using ZwSoft.ZwCAD.DatabaseServices;

namespace ZWGIS
{
    /// <summary>
    /// Fills each closed shape with a hatch of the pattern, its holes left empty
    /// </summary>
    public class SHP_Importer_FillDecorator : ZWGisDecorator
    {
        private string _pattern;

        public SHP_Importer_FillDecorator(string pattern)
        {
            _pattern = pattern;
        }

        public override void Decorate(Transaction tr, Entity entity, DataRow attributes, ObjectIdCollection holes)
        {
            // Points, open polylines and other entities get no hatch.
            if (!(entity is Polyline pl) || !pl.Closed)
                return;
            Hatch hatch = new Hatch();
            append(tr, entity, hatch);
            hatch.SetHatchPattern(HatchPatternType.PreDefined, _pattern);
            hatch.AppendLoop(HatchLoopTypes.Outermost, new ObjectIdCollection { entity.ObjectId });
            foreach (ObjectId hole in holes)
                hatch.AppendLoop(HatchLoopTypes.Default, new ObjectIdCollection { hole });
            // Computes the hatch from its loops once all of them are added.
            hatch.EvaluateHatch(true);
        }
    }
}
