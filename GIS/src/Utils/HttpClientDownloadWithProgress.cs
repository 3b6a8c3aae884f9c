/*
 * Streams an HTTP response into a temporary .part file in 8 KB blocks and raises ProgressChanged
 * after each block. It then copies that file over the target, deletes it, and raises
 * DownloadCompleted. Cancellation through the token raises DownloadCanceled instead, while other
 * exceptions reach the caller of StartDownload. The instance owns its HttpClient, which Dispose
 * releases.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace GIS.Utils
{
    /// <summary>
    /// Downloads url into path (through path.part, so a failed download leaves path as it was)
    /// </summary>
    public class HttpClientDownloadWithProgress : IDisposable
    {
        public delegate void ProgressChangedHandler(long? totalFileSize, long totalBytesDownloaded, double? progressPercentage);
        public delegate void DownloadCanceledHandler();
        public delegate void DownloadCompletedHandler();

        public event ProgressChangedHandler ProgressChanged;
        public event DownloadCanceledHandler DownloadCanceled;
        public event DownloadCompletedHandler DownloadCompleted;

        private readonly string _url;
        private readonly string _path;
        private readonly CancellationToken _token;
        private HttpClient _client = new HttpClient();

        public HttpClientDownloadWithProgress(string url, string path, CancellationToken token)
        {
            _url = url;
            _path = path;
            _token = token;
        }

        public async Task StartDownload()
        {
            string part = _path + ".part";
            try
            {
                // ResponseHeadersRead returns as soon as the headers arrive, so the body is read
                // as a stream rather than buffered whole in memory.
                using (HttpResponseMessage response = await _client.GetAsync(_url, HttpCompletionOption.ResponseHeadersRead, _token).ConfigureAwait(false))
                {
                    // A non-success status throws before any file or folder is created.
                    response.EnsureSuccessStatusCode();
                    long? total = response.Content.Headers.ContentLength;
                    // Creates the target's folder, so the .part file beside it can be written.
                    Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(_path)));
                    using (Stream input = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                    using (FileStream output = File.Create(part))
                    {
                        byte[] buffer = new byte[8192];
                        long done = 0;
                        int read;
                        while ((read = await input.ReadAsync(buffer, 0, buffer.Length, _token).ConfigureAwait(false)) > 0)
                        {
                            await output.WriteAsync(buffer, 0, read, _token).ConfigureAwait(false);
                            done += read;
                            // The percentage is rounded to two places; for example, 4096 of 8192
                            // bytes gives 50. Without a Content-Length, both total and percentage
                            // are null.
                            ProgressChanged?.Invoke(total, done, total.HasValue ? Math.Round(100.0 * done / total.Value, 2) : (double?)null);
                        }
                    }
                }
                File.Copy(part, _path, true);
                File.Delete(part);
                DownloadCompleted?.Invoke();
            }
            catch (OperationCanceledException)
            {
                DownloadCanceled?.Invoke();
            }
        }

        public void Dispose()
        {
            _client.Dispose();
        }
    }
}
