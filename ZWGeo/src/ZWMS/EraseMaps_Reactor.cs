using System;

using ZwSoft.ZwCAD.Runtime;
using ZwSoft.ZwCAD.DatabaseServices;
using ZwSoft.ZwCAD.ApplicationServices;

namespace ZWMS
{
    public class EraseMaps_Reactor
    {
        private static Library.ITextProvider texts;
        private static GIS.Utils.GisImport_Log _log;

        /// <summary>
        /// This method should be run by application on loading
        /// maps library (module).
        /// </summary>
        /// <param name="txts">texts provider (for maps module) for presenting texts in current ative language</param>
        public static void Initialize(Library.ITextProvider txts, GIS.Utils.GisImport_Log log)
        {
            texts = txts;
            _log = log;
            // The active drawing is hooked here. Drawings created later are hooked in
            // OnOpenDocument.
            InitEraseMapReactor(Application.DocumentManager.MdiActiveDocument);
            Application.DocumentManager.DocumentCreated += OnOpenDocument;
        }

        /// <summary>
        /// Handle opening new document
        /// </summary>
        private static void OnOpenDocument(object sender, DocumentCollectionEventArgs e)
        {
            InitEraseMapReactor(e.Document);
        }

        /// <summary>
        /// This method should be run by application when ZWMS module is terminated
        /// </summary>
        public static void Terminate()
        {
            // Only the active drawing is unhooked. Other open drawings keep the handler.
            Document doc = Application.DocumentManager.MdiActiveDocument;
            if (doc == null)
                return;
            doc.Database.ObjectErased -= OnObjectErased;
        }

        /// <summary>
        /// Attach the erase handler to the document's database (none when no drawing is open)
        /// </summary>
        private static void InitEraseMapReactor(Document doc)
        {
            if (doc != null)
                doc.Database.ObjectErased += OnObjectErased;
        }

        /// <summary>
        /// Handles deleted objects (not those restored, e.g. by undo)
        /// </summary>
        private static void OnObjectErased(object sender, ObjectErasedEventArgs e)
        {
            try
            {
                DBObject obj = e.DBObject;
                // Erased is false when an erase is undone. Restores and objects that are not
                // images are ignored.
                if (!e.Erased || !(obj is RasterImage))
                    return;
                // _log is passed by ref, so the eraser may replace the shared log.
                ZWMS_Map_Eraser mapEraser = new ZWMS_Map_Eraser(obj, texts, ref _log);
                mapEraser.Erase();
            }
            catch (System.SystemException e1)
            {
                // System exceptions are logged rather than passed back into ZWCAD's erase.
                _log.Exception(e1);
            }
        }
    }
}
