/*
 * What a WMS request offers: its URI, image type, readiness checks and image size.
 */
using System;

namespace WMS
{
    public interface IWMSRequest
    {
        string ImageExtension();
        Uri URI();
        bool IsComplete();
        bool IsInitialized();
        void SetImageSize(int W, int H);
    }
}
