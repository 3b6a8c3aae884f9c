namespace ZWGIS
{
    /// <summary>
    /// Texts of the GIS commands: the plug-in's language pack
    /// </summary>
    public class ZWGis_Text : global::WMS.WMS_Text
    {
    }
}
