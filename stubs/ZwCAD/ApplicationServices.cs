// Stand-in for ZWCAD's ZwSoft.ZwCAD.ApplicationServices and EditorInput: one document at a time,
// system variables, the command line. Only the members ZWGeo calls.
using System;
using System.Collections.Generic;
using ZwSoft.ZwCAD.DatabaseServices;
using ZwSoft.ZwCAD.EditorInput;

namespace ZwSoft.ZwCAD.ApplicationServices.Core
{
    public class Application
    {
        private static readonly Dictionary<string, object> variables = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase) { { "CMDECHO", 1 } };

        public static DocumentCollection DocumentManager { get; } = new DocumentCollection();

        public static object GetSystemVariable(string name)
        {
            // Only CMDECHO exists here, so any other name throws KeyNotFoundException; ZWCAD has
            // all its system variables.
            return variables[name];
        }

        public static void SetSystemVariable(string name, object value)
        {
            variables[name] = value;
        }
    }
}

namespace ZwSoft.ZwCAD.ApplicationServices
{
    public class Application : Core.Application
    {
    }

    public class DocumentCollectionEventArgs : EventArgs
    {
        public Document Document { get; }

        public DocumentCollectionEventArgs(Document document)
        {
            Document = document;
        }
    }

    public delegate void DocumentCollectionEventHandler(object sender, DocumentCollectionEventArgs e);

    public class DocumentCollection
    {
        public event DocumentCollectionEventHandler DocumentCreated;

        public Document MdiActiveDocument { get; private set; } = new Document("Drawing1");

        /// <summary>a new drawing replaces the active one: DocumentCreated comes before it is made active</summary>
        public Document Add(string name)
        {
            Document doc = new Document(name);
            DocumentCreated?.Invoke(this, new DocumentCollectionEventArgs(doc));
            MdiActiveDocument = doc;
            return doc;
        }
    }

    public class Document
    {
        public string Name { get; }
        public Database Database { get; } = new Database();
        public Editor Editor { get; } = new Editor();

        internal Document(string name)
        {
            Name = name;
        }

        public void SendStringToExecute(string command, bool activate, bool wrapUpInactiveDoc, bool echoCommand)
        {
            // Runs the trimmed command at once and ignores the flags; ZWCAD queues the string to
            // run after the current command ends.
            Host.Run(command.Trim());
        }
    }
}

namespace ZwSoft.ZwCAD.EditorInput
{
    public class Editor
    {
        public void WriteMessage(string message)
        {
            Host.Write(message);
        }

        public void Regen()
        {
            Host.Refresh();
        }
    }
}
