using System;
using System.IO;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using TeltaTro.MelsaNex.SolvoVio.Interfaces;

namespace TeltaTro.MelsaNex.SolvoVio
{
    /// <summary>
    /// Uploads the stored usage events: one batch is posted as a JSON array to the address in
    /// EventSystemSettings.EventServiceUrl. A batch the service accepts is removed from the store;
    /// after a failure the events stay and the batch shrinks. Only one upload runs at a time.
    /// </summary>
    public static class FusionEventController
    {
        private const int _requestTimeoutMilliseconds = 30000;

        private static int _uploading;

        /// <summary>Set when the application is closing (UsageLogger.LogShutDownEvent).</summary>
        public static bool ShuttingDown { get; set; }

        /// <summary>
        /// Starts an upload on a worker thread and returns its task; the task is already complete
        /// when another upload is still running. parentHwnd is the window an upload prompt would
        /// belong to (IntPtr.Zero while shutting down); this uploader shows none.
        /// </summary>
        public static Task AsynchPostLog(IntPtr parentHwnd, ILoggingDataSource dataSource)
        {
            if (Interlocked.CompareExchange(ref _uploading, 1, 0) != 0)
                return Task.FromResult(false);

            return Task.Run(() =>
            {
                try
                {
                    PostLog(dataSource);
                }
                finally
                {
                    Interlocked.Exchange(ref _uploading, 0);
                }
            });
        }

        private static void PostLog(ILoggingDataSource dataSource)
        {
            var started = DateTime.Now;
            var batchSize = dataSource.BatchSize;
            string records = dataSource.GetRecordsToUpload();
            if (string.IsNullOrEmpty(records))
                return;

            bool succeeded = Post("[" + records + "]", dataSource);
            if (succeeded)
            {
                dataSource.RemoveUploadedRecords();
                dataSource.Vaccuum();
            }
            else
            {
                dataSource.DecrementBatchSize();
            }
            dataSource.LastUploadSucceeded = succeeded;
            dataSource.LastUploadTime = DateTime.Now;

            UsageLogger.LogUploadInfoEvent(batchSize, succeeded, (int)(DateTime.Now - started).TotalSeconds);
        }

        private static bool Post(string json, ILoggingDataSource dataSource)
        {
            try
            {
                var request = (HttpWebRequest)WebRequest.Create(UsageLogger.EventTrackingSettings.EventServiceUrl);
                request.Method = "POST";
                request.ContentType = "application/json; charset=utf-8";
                request.Timeout = _requestTimeoutMilliseconds;
                request.ReadWriteTimeout = _requestTimeoutMilliseconds;
                byte[] body = dataSource.DataLoggerEncoding.GetBytes(json);
                request.ContentLength = body.Length;
                using (Stream stream = request.GetRequestStream())
                {
                    stream.Write(body, 0, body.Length);
                }
                using (var response = (HttpWebResponse)request.GetResponse())
                {
                    return (int)response.StatusCode >= 200 && (int)response.StatusCode < 300;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
