/*
 * Event data that pairs a server address with the configuration read for it; both are fixed at
 * construction.
 */
using System;
using GIS.Model;

namespace GIS.Dialog
{
    public class ConfigFoundEventArgs : EventArgs
    {
        public string Address { get; }
        public IGisDataConfig Config { get; }

        public ConfigFoundEventArgs(string address, IGisDataConfig config)
        {
            Address = address;
            Config = config;
        }
    }
}
