/*
 * Delegate types for the import dialog's events; only the start handler returns a Task, so only
 * that one can be awaited.
 */
using System;
using System.Threading.Tasks;

namespace GIS.Dialog
{
    public delegate Task OnStartImporting(EventArgs e);
    public delegate void OnCancelClicked(EventArgs e);
    public delegate void DownloadCompleted(EventArgs e);
    public delegate void DownloadCanceled(EventArgs e);
    public delegate void ProgressHandler(EventArgs e);
}
