/*
 * Adapts the WMS printing hook to ZWCAD: each message is printed through ZWLibrary's ZWPrinter
 * after starting a new line.
 */
using ConstantsAndEnums;

using ZwSoft.ZwCAD.EditorInput;
using ZwSoft.ZwCAD.Runtime;
using ZwSoft.ZwCAD.DatabaseServices;
using ZwSoft.ZwCAD.Colors;
using ZwSoft.ZwCAD.Internal;


namespace WMS
{
    public class ZWMS_Printer : Printer
    {

		public override void Print(string msg)
		{
            ZWLibrary.ZWPrinter.NewLine();
            ZWLibrary.ZWPrinter.Print(msg);
		}
    }
}
