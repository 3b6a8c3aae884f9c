/*
 * Wraps a ready-made query and appends the paging range; for example, range (1000, 1000) adds
 * "&STARTINDEX=1000&COUNT=1000". Count is 500 until SetRange is called.
 */
using GIS.Model;

namespace WFS
{
    public class WFS_Request_Fixed : IPaginatedGisRequest
    {
        private string _request;
        private int _startIndex;
        private int _count;
        public WFS_Request_Fixed(string req)
        {
            _request = req;
            _startIndex = 0;
            _count = 500;
        }
        public void SetRange(int startIndex, int count)
        {
            _startIndex = startIndex;
            _count = count;
        }
        public override string ToString()
        {
            return _request + $"&STARTINDEX={_startIndex}&COUNT={_count}";
        }
    }
}
