/*
 * Handles a map raster image erased from the drawing; EraseMaps_Reactor creates one instance per
 * erased RasterImage and calls Erase. After the marker check, Erase records the image file path
 * and purges the image definition in a transaction. It then asks whether to delete the file and
 * deletes it on Yes. EraseFile relies on Erase having stored the path in the field first.
 */
using System;
using System.IO;

using Library;
using GIS.Utils;

using ZwSoft.ZwCAD.Runtime;
using ZwSoft.ZwCAD.DatabaseServices;
using ZwSoft.ZwCAD.Geometry;
using ZwSoft.ZwCAD.Windows;
using ZwSoft.ZwCAD.EditorInput;

using ZWLibrary;
using ZWGIS;
using System.Windows.Forms;

namespace ZWMS
{
    public class ZWMS_Map_Eraser : ZWMS_Map
    {
        private ITextProvider texts;
        private string rasterImagePath;
        /// <summary>
        /// Static logger used for the transaction, separate from the inherited _log that receives
        /// caught exceptions.
        /// </summary>
        private static IZWLogger log = new Gis_Debug_Logger();

        public ZWMS_Map_Eraser(DBObject obj, ITextProvider txts, ref GisImport_Log log)
            :
            base(obj, ref log)
        {
            texts = txts;
        }

        /// <summary>
        /// Erase RasterImage and underlying ZWMS_Map object
        /// </summary>
        public ErrorStatus Erase()
        {
            if (!IsInitialized())
                return ErrorStatus.NotInitializedYet;
            try
            {
                RasterImage img = (RasterImage)_map;
                if (img == null)
                    return ErrorStatus.InvalidInput;
                Transactionable t = new Transactionable(log);
                try
                {
                    t.StartTransaction();
                    RasterImageDef def = t.Tr.GetObject(img.ImageDefId, OpenMode.ForRead) as RasterImageDef;
                    if (def != null)
                        rasterImagePath = def.ActiveFileName;
                    img.PurgeDefinition(t.Tr);
                }
                catch (System.Exception e)
                {
                    ZWPrinter.Print(e);
                }
                finally
                {
                    // Commits even when reading or purging threw, after the error is printed, so
                    // the file prompt still follows.
                    t.CommitTransaction();
                }
                if (!askIfEraseFile())
                    return ErrorStatus.OK;
                return EraseFile();
            }
            catch (SystemException e)
            {
                _log.Exception(e);
                return ErrorStatus.NotThatKindOfClass;
            }
        }

        private ErrorStatus EraseFile()
        {
            if (String.IsNullOrEmpty(rasterImagePath))
                return ErrorStatus.InvalidInput;
            if (!File.Exists(rasterImagePath))
                return ErrorStatus.FileNotFound;
            File.Delete(rasterImagePath);
            return ErrorStatus.OK;
        }

        private bool askIfEraseFile()
        {
            // No is the default button: No or Enter leaves the file and Erase returns OK, while
            // Yes with no recorded path returns InvalidInput.
            return MessageBox.Show(
                texts.get("IDS_MapEraseReactor_prompt"),
                "",
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Question,
                MessageBoxDefaultButton.Button2) == DialogResult.Yes;
        }
    }
}
