/*
 * Holds one transaction on the active drawing's database: callers call StartTransaction, work
 * through Tr, then end it with CommitTransaction.
 */
using System;
using ZwSoft.ZwCAD.ApplicationServices;
using ZwSoft.ZwCAD.DatabaseServices;

namespace ZWLibrary
{
    /// <summary>
    /// Transaction of the active drawing
    /// </summary>
    public class Transactionable
    {
        private IZWLogger _log;

        public Transaction Tr { get; private set; }

        public Transactionable(IZWLogger log)
        {
            _log = log;
        }

        public void StartTransaction()
        {
            Tr = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction();
        }

        public void CommitTransaction()
        {
            // A failed commit is only logged, not rethrown, and the finally block disposes the
            // transaction in either case.
            try
            {
                Tr.Commit();
            }
            catch (Exception e)
            {
                _log.Log(e.Message);
            }
            finally
            {
                Tr.Dispose();
            }
        }
    }
}
