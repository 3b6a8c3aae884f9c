/*
 * Holds a server address string and returns it unchanged from ToString.
 */
namespace WMS
{
    public class WMSServer
    {
        string _adress;

        public WMSServer(string adress)
        {
            _adress = adress;
        }


        public override string ToString()
        {
            return _adress;
        }
    }
}
