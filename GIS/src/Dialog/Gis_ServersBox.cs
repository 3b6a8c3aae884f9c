/*
 * Drop-down of server addresses that forwards log access and configuration lookups to the
 * GisServers given to SetServers. SetServers must run before Log or GetConfig, because both use
 * that instance.
 */
using System.Windows.Forms;
using GIS.Model;
using GIS.Utils;

namespace GIS.Dialog
{
    /// <summary>
    /// List of the servers to choose from
    /// </summary>
    public class Gis_ServersBox : ComboBox
    {
        private GisServers _servers;

        public Gis_ServersBox()
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
        }

        public void SetServers(GisServers servers)
        {
            _servers = servers;
            Items.Clear();
            Items.AddRange(servers.Addresses.ToArray());
        }

        public GisImport_Log Log { get => _servers.Log; set => _servers.Log = value; }

        public IGisDataConfig GetConfig(string address)
        {
            return _servers.GetConfig(address);
        }
    }
}
