using System.Collections.Generic;
using Library;

namespace GIS
{
    /// <summary>
    /// Texts of the GIS library's own dialog (English); an unknown ID is given back as it is
    /// </summary>
    public class Gis_Texts : ITextProvider
    {
        private static readonly Dictionary<string, string> texts = new Dictionary<string, string>
        {
            { "IDS_Gis_Server", "Server" },
            { "IDS_Gis_Layers", "Layers" },
            { "IDS_Gis_CRS", "Coordinate system" },
            { "IDS_Gis_Range", "Range (min X, min Y, max X, max Y)" },
            { "IDS_Gis_Inverted", "Inverted axes" },
            { "IDS_Button_Cancel", "Cancel" },
        };

        public string get(string ID)
        {
            return texts.TryGetValue(ID, out string txt) ? txt : ID;
        }
    }
}
