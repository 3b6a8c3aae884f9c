// Stand-in for the ZWCAD host window: the drawing's entities in a list, the command line under it.
// It has no help viewer: F1 prints the help file and topic it would open for the last command.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ZwSoft.ZwCAD.ApplicationServices;
using ZwSoft.ZwCAD.DatabaseServices;
using Application = ZwSoft.ZwCAD.ApplicationServices.Application;

namespace ZwSoft.ZwCAD
{
    public class HostWindow : Form
    {
        private readonly ListBox entities = new ListBox { Dock = DockStyle.Fill, HorizontalScrollbar = true };
        private readonly TextBox output = new TextBox { Dock = DockStyle.Bottom, Multiline = true, ReadOnly = true, Height = 120, ScrollBars = ScrollBars.Vertical };
        private readonly TextBox commandLine = new TextBox { Dock = DockStyle.Bottom };
        private List<ObjectId> ids = new List<ObjectId>();

        public HostWindow()
        {
            Text = "ZWCAD - " + Application.DocumentManager.MdiActiveDocument.Name;
            Width = 900;
            Height = 600;
            StartPosition = FormStartPosition.Manual;
            Left = 360;
            Controls.AddRange(new Control[] { entities, output, commandLine });
            Host.Message += m => output.AppendText(m + Environment.NewLine);
            Host.Changed += ShowEntities;
            commandLine.KeyDown += (s, e) =>
            {
                if (e.KeyCode != Keys.Enter || commandLine.Text.Trim().Length == 0)
                    return;
                e.SuppressKeyPress = true;
                string cmd = commandLine.Text.Trim();
                commandLine.Clear();
                Host.Run(cmd);
            };
            KeyPreview = true;
            KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.F1)
                    Host.Help();
                if (e.KeyCode != Keys.Delete || entities.SelectedIndex < 0 || commandLine.Focused)
                    return;
                ids[entities.SelectedIndex].Object.Erase();
                ShowEntities();
            };
            FormClosed += (s, e) => Host.Terminate();
        }

        private void ShowEntities()
        {
            Database db = Application.DocumentManager.MdiActiveDocument.Database;
            var space = (BlockTableRecord)db.TransactionManager.StartTransaction().GetObject(db.CurrentSpaceId, OpenMode.ForRead);
            ids = space.ToList();
            entities.Items.Clear();
            foreach (ObjectId id in ids)
                entities.Items.Add(((Entity)id.Object).Layer + "\t" + id.Object);
        }

        [STAThread]
        public static void Main(string[] args)
        {
            System.Windows.Forms.Application.EnableVisualStyles();
            HostWindow window = new HostWindow();
            window.Shown += (s, e) =>
            {
                foreach (string plugin in args)
                    Host.Load(plugin);
                window.ShowEntities();
                window.commandLine.Focus();
            };
            System.Windows.Forms.Application.Run(window);
        }
    }
}
