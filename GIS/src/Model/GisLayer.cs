/*
 * Immutable layer entry that pairs a name with its display title.
 */
namespace GIS.Model
{
    public class GisLayer
    {
        public readonly string Name;
        public readonly string Title;

        public GisLayer(string name, string title)
        {
            Name = name;
            Title = title;
        }
    }
}
