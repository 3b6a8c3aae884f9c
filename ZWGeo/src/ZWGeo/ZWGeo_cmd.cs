/*
 * Base for the plug-in's commands. It checks the license, sets an undo mark around the command's
 * work, and points help at Help.chm with an ID looked up in help.cfg by cmdname.
 */
using License;
using ZW_CRS;
using ZwSoft.ZwCAD.Runtime;
using ZwSoft.ZwCAD.ApplicationServices;
using ZwSoft.ZwCAD.EditorInput;
using ZwSoft.ZwCAD.Geometry;

namespace ZWGeo
{
    /// <summary>
    /// Generic command class
    /// </summary>
    public abstract class ZWGeo_cmd : ZWLibrary.Cmd
    {
        protected ZWGeo_cmd()
        {
            // This only reports the missing license; the instance is still built, and Init's own
            // check, which returns LicenseExpired, is what stops the command.
            if (!new ZWGeo_License().IsActive())
            {
                NoLicense.Run();
                return;
            }
        }

        public override ErrorStatus Init()
        {
            if (!new ZWGeo_License().IsActive())
            {
                return ErrorStatus.LicenseExpired;
            }
            base.Init();
            // This mark is paired with SetUndoMark(false) in Finalize.
            ZwSoft.ZwCAD.Internal.Utils.SetUndoMark(true);
            ErrorStatus es = askForParams();
            if (es != ErrorStatus.OK)
                return es;
            return ErrorStatus.OK;
        }

        protected virtual ErrorStatus askForParams()
        {
            return ErrorStatus.OK;
        }

        protected virtual void Finalize()
        {
            ZwSoft.ZwCAD.Internal.Utils.SetUndoMark(false);
        }

        public override string helppath()
        {
            return ZWGeoApp.Path() + @"Help.chm";
        }

        public override string helpID()
        {
            return ZWGeo_HelpCFG.Get(cmdname());
        }
    }
}
