using License;

namespace ZWGIS
{
    /// <summary>
    /// SHP page of the palette: shapefile import, while the licence is active
    /// </summary>
    public static class ShpPanel
    {
        public static void Initialize(ILicense license)
        {
            Gis_Module.AddCommandsPage("SHP", license.IsActive(), "Gis_Import");
        }
    }
}
