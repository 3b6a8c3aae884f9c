using System;
using System.Linq;
using System.Windows.Forms;
using ZwSoft.ZwCAD;

namespace ZWGeo.Tests
{
    /// <summary>
    /// ZWGeo.dll started in the host stand-in as ZWCAD starts it, once for all the tests
    /// </summary>
    static class Plugin
    {
        private static readonly Lazy<bool> started = new Lazy<bool>(() =>
        {
            Host.Load(typeof(ZWGeoApp).Assembly.Location);
            return true;
        });

        public static void Start()
        {
            _ = started.Value;
        }

        /// <summary>
        /// Runs act, pressing the button of the first message box it shows
        /// </summary>
        public static void Answer(string button, Action act)
        {
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                    foreach (Button b in f.Controls.OfType<Button>())
                        if (f.Modal && b.Text.Replace("&", "") == button)
                            b.PerformClick();
            };
            timer.Start();
            try
            {
                act();
            }
            finally
            {
                timer.Stop();
            }
        }
    }
}
