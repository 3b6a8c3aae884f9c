using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ZwSoft.ZwCAD;
using ZwSoft.ZwCAD.DatabaseServices;

namespace ZWGeo.Tests
{
    /// <summary>
    /// ZWGeo.dll started in the host stand-in as ZWCAD starts it, once for all the tests
    /// </summary>
    static class Plugin
    {
        /// <summary>
        /// Lazy runs Load once even when many tests call Start; its default mode also serializes
        /// concurrent first calls.
        /// </summary>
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
        /// Runs act, calling step with each modal dialog it shows until step says it is done with it
        /// </summary>
        public static void OnDialog(Func<Form, bool> step, Action act)
        {
            var done = new HashSet<Form>();
            // A Windows Forms timer ticks on the UI thread, so it still fires while act sits in a
            // modal dialog's loop.
            var timer = new Timer { Interval = 200 };
            int ticks = 0;
            timer.Tick += (s, e) =>
            {
                // ticks grows for every pending dialog on every tick and is never reset, so the
                // limit is shared by all dialogs of one call.
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal && !done.Contains(f)).ToList())
                    if (++ticks > 300)
                        f.Close(); // a dialog still open after a minute: the test fails instead of hanging
                    else if (step(f))
                        done.Add(f);
            };
            timer.Start();
            try
            {
                act();
            }
            finally
            {
                // Stopped even when act throws, so it never acts on dialogs of later tests.
                timer.Stop();
            }
        }

        /// <summary>
        /// Runs act, pressing the button of the message box it shows
        /// </summary>
        public static void Answer(string button, Action act)
        {
            OnDialog(f =>
            {
                // "&" marks a mnemonic in button text; it is removed so "&Yes" matches "Yes".
                f.Controls.OfType<Button>().First(b => b.Text.Replace("&", "") == button).PerformClick();
                return true;
            }, act);
        }

        /// <summary>
        /// Entities of the active drawing's model space
        /// </summary>
        public static List<Entity> Entities()
        {
            Database db = ZwSoft.ZwCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument.Database;
            using (Transaction tr = db.TransactionManager.StartTransaction())
                return ((BlockTableRecord)tr.GetObject(db.CurrentSpaceId, OpenMode.ForRead)).Select(id => (Entity)tr.GetObject(id, OpenMode.ForRead)).ToList();
        }
    }
}
