/*
 * After the base builds the palette set, this publishes it as Gis_Module._panel, initializes
 * ShpPanel with a license object, and initializes GmlPanel.
 */
using ZwSoft.ZwCAD.Windows;
using ZWGIS;

namespace ZWGeo
{
    class ZWGeoPanelCreator : PanelCreator
    {
        public ZWGeoPanelCreator(string applicationName) : base(applicationName)
        {
        }

        internal override void Create(ref PaletteSet panel)
        {
            base.Create(ref panel);
            Gis_Module._panel = panel;
			ShpPanel.Initialize(new ZWGeo.ZWGeo_License());
			GmlPanel.Initialize();
        }
    }
}
