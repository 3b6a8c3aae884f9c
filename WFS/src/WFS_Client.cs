/*
 * Downloads a WFS request to a file and reports progress and cancellation through its events.
 * Evaluate fetches a non-paginated request in one go. A paginated request is fetched page by page
 * into side files, each announced through BatchDownloaded; these are then merged into the target
 * path and deleted. Token must be set before Evaluate for cancelling to work.
 */
using GIS.Model;
using GIS.Utils;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Xml.Linq;

namespace WFS
{
    public class WFS_Client
    {
        public delegate void BatchDownloadedHandler(string batchPath);
        public delegate void DownloadCanceledHandler();
        public delegate void DownloadCompletedHandler();
        public delegate void ProgressHandler();

        public event DownloadCanceledHandler DownloadCanceled;
        public event DownloadCompletedHandler DownloadCompleted;
        public event ProgressHandler ProgressChanged;
        public event BatchDownloadedHandler BatchDownloaded;

        private GisImport_Log _log;
        private string address;
        public IGisRequest Request;
        public CancellationToken Token;
        private string _path;

        /// <summary>
        /// Only stores its arguments; nothing is fetched until Evaluate.
        /// </summary>
        public WFS_Client(string path, string server, IGisRequest request, ref GisImport_Log log)
        {
            Request = request;
            _log = log;
            _path = path;
            address = server;
        }

        public void Evaluate()
        {
            // Requests without paging support are downloaded whole to the target path; download
            // errors are logged, not thrown.
            var req = Request as IPaginatedGisRequest;
            if (req == null)
            {
                // Non-paginated path
                _log.Downloading(docUrl);
                try
                {
                    using (var client = new HttpClientDownloadWithProgress(docUrl, _path, Token))
                    {
                        client.ProgressChanged += new HttpClientDownloadWithProgress.ProgressChangedHandler(onDownloadingStep);
                        client.DownloadCanceled += new HttpClientDownloadWithProgress.DownloadCanceledHandler(onCancel);
                        client.StartDownload().Wait();
                    }
                }
                catch (Exception ex)
                {
                    _log.Exception(ex);
                }
                _log.DownloadComplete();
                return;
            }

            // Paginated path: download in batches
            int startIndex = 0;
            // startIndex advances by the features actually received, so a server that caps pages
            // below 1000 is resumed where it stopped.
            int batchSize = 1000;
            // Unknown until the first response reports numberMatched.
            int totalCount = int.MaxValue;
            var batchFiles = new List<string>();

            while (startIndex < totalCount)
            {
                req.SetRange(startIndex, batchSize);
                // Side file next to the target, for example data.xml.batch_2000 for the page
                // starting at 2000.
                string batchPath = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(_path), System.IO.Path.GetFileName(_path) + string.Format(".batch_{0}", startIndex));
                batchFiles.Add(batchPath);
                _log.Downloading(docUrl);

                try
                {
                    using (var client = new HttpClientDownloadWithProgress(docUrl, batchPath, Token))
                    {
                        client.ProgressChanged += new HttpClientDownloadWithProgress.ProgressChangedHandler(onDownloadingStep);
                        client.DownloadCanceled += new HttpClientDownloadWithProgress.DownloadCanceledHandler(onCancel);
                        client.StartDownload().Wait();
                    }
                }
                catch (Exception ex)
                {
                    _log.Exception(ex);
                    // A failed page ends Evaluate without merging or raising DownloadCompleted.
                    return;
                }

                if (Token.IsCancellationRequested) return;

                var batchDoc = XDocument.Load(batchPath);
                XNamespace wfsNs = "http://www.opengis.net/wfs/2.0";
                // numberMatched on the root gives the total: with 2500, pages start at 0, 1000 and
                // 2000, and the loop stops once startIndex reaches 2500. A value that does not
                // parse sets totalCount to 0, which ends the loop after this page.
                var numberMatchedAttr = batchDoc.Root?.Attribute("numberMatched");
                if (numberMatchedAttr != null && numberMatchedAttr.Value != "unknown")
                {
                    int.TryParse(numberMatchedAttr.Value, out totalCount);
                }
                else
                {
                    totalCount = int.MaxValue; // Keep downloading until we hit an empty response
                }
                // wfs:member elements that directly wrap a wfs:FeatureCollection are not counted
                // as features.
                int featuresInBatch = 0;
                foreach (var member in batchDoc.Descendants(wfsNs + "member"))
                {
                    if (member.Element(wfsNs + "FeatureCollection") == null) featuresInBatch++;
                }

                // An empty batch is the end; so is a batch shorter than requested when the server gives no total
                // (a server may give fewer a page than requested: numberMatched then tells when to stop)
                if (featuresInBatch == 0 || (totalCount == int.MaxValue && featuresInBatch < batchSize))
                {
                    // The final page is still announced before the loop is left.
                    BatchDownloaded?.Invoke(batchPath);
                    break;
                }

                BatchDownloaded?.Invoke(batchPath);
                startIndex += featuresInBatch;
            }

            // Merge batches into final file
            MergeBatches(batchFiles, _path);

            // Cleanup batch files
            foreach (string bf in batchFiles)
            {
                if (File.Exists(bf)) File.Delete(bf);
            }

            _log.DownloadComplete();
            DownloadCompleted?.Invoke();
        }

        /// <summary>
        /// The first page's document serves as the shell and keeps its root and attributes; its own
        /// members are removed, then the members of every page are appended in page order. Members
        /// from other documents still have a parent, so Add copies them. The loop always records at
        /// least one file before it can reach this call.
        /// </summary>
        private void MergeBatches(List<string> batchFiles, string outputPath)
        {
            XNamespace wfs = "http://www.opengis.net/wfs/2.0";
            var mergedDoc = XDocument.Load(batchFiles[0]);
            var allMembers = new List<XElement>(mergedDoc.Root.Elements(wfs + "member"));

            for (int i = 1; i < batchFiles.Count; i++)
            {
                var batchDoc = XDocument.Load(batchFiles[i]);
                allMembers.AddRange(batchDoc.Root.Elements(wfs + "member"));
            }

            // Remove existing members from the merged doc and add all of them
            var existingMembers = new List<XElement>(mergedDoc.Root.Elements(wfs + "member"));
            foreach (var member in existingMembers)
            {
                member.Remove();
            }

            foreach (var member in allMembers)
            {
                mergedDoc.Root.Add(member);
            }

            mergedDoc.Save(outputPath);
        }

        public string Path
        {
            get { return _path; }
        }

        private void onCancel()
        {
            DownloadCanceled?.Invoke();
        }

        private void onDownloaded()
        {
            DownloadCompleted?.Invoke();
        }

        /// <summary>
        /// Rebuilt on each use, so it carries the range last set through SetRange.
        /// </summary>
        private string docUrl { get { return address + Request.ToString(); } }

        /// <summary>
        /// Forwards download progress to the log and then to ProgressChanged subscribers.
        /// </summary>
        private void onDownloadingStep(long? totalFileSize, long totalBytesDownloaded, double? progressPercentage)
        {
            _log.ProgressChanged(totalFileSize, totalBytesDownloaded, progressPercentage);
            ProgressChanged?.Invoke();
        }
    }
}
