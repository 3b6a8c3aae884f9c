/*
 * Produces the fixed query fragment that names the WMS service and the GetMap request, joining the
 * two parameters with an ampersand.
 */
namespace WMS
{
    class WMSService
    {   
        WMSParam_Txt _service;
        WMSParam_Txt _request;

        internal WMSService()
        {
            _service = new WMSParam_Txt("SERVICE", "WMS");
            _request = new WMSParam_Txt("REQUEST", "GetMap");
        }

        public override string ToString()
        {
            
            return _service + "&" + _request;
        }
    }
}
