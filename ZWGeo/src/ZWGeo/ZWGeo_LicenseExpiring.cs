/*
 * Two message helpers that read their text from ZWGeo_Txt: NoLicense shows the expired-license
 * text with a stop icon, and ExpiringLicense shows the expiring text with an exclamation icon.
 */
using System.Windows.Forms;

namespace ZWGeo
{
    class NoLicense
    {
        internal static void Run()
        {
            MessageBox.Show(ZWGeo_Txt.Get("IDS_ZWGeo_LicenseExpired"), "",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Stop);
        }
    }

    class ExpiringLicense 
    {
        internal static void Run()
        {
            MessageBox.Show(ZWGeo_Txt.Get("IDS_ZWGeo_LicenseExpiring"), "",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation);
        }
    }
}
