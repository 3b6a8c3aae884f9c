namespace ZWGIS
{
    /// <summary>
    /// GML page of the palette: import from a WFS server
    /// </summary>
    public static class GmlPanel
    {
        public static void Initialize()
        {
            Gis_Module.AddCommandsPage("GML", true, "WFS_Import");
        }
    }
}
