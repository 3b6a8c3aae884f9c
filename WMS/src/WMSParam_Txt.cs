/*
 * One WMS query parameter, written as name=value without URL encoding; an empty value gives
 * "name=".
 */
namespace WMS
{
    class WMSParam_Txt
    {
        string _name;
        string _value;

        internal WMSParam_Txt(string name, string value)
        {
            _name = name;
            _value = value;
        }

        public override string ToString()
        {
            return _name + "=" + _value;
        }
    }
}
