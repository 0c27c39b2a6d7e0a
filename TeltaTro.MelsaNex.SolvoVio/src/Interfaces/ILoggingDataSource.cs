/*
 * Declares the store of usage events that UsageLogger writes to, and whose event count and last
 * upload time and result decide when it uploads.
 */
using System.Text;

namespace TeltaTro.MelsaNex.SolvoVio.Interfaces
{
    public interface ILoggingDataSource
    {
        void LogEvent(Event usageEvent);

        long NumberOfLoggedEvents { get; }

        string GetRecordsToUpload();

        int RemoveUploadedRecords();

        void Vaccuum();

        bool DecrementBatchSize();

        System.DateTime LastUploadTime { get; set; }

        /// <summary>
        /// When false, UsageLogger retries only after OfflineRetryTimeLimit and ignores the
        /// event-count threshold.
        /// </summary>
        bool LastUploadSucceeded { get; set; }

        Encoding DataLoggerEncoding { get; }

        long BatchSize { get; set; }

        string AppDataPath { get; }
    }
}
