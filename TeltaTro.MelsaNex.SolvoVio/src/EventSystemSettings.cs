using System;
using System.Configuration;

namespace TeltaTro.MelsaNex.SolvoVio
{
    /// <summary>
    /// The eventSystemDataSection configuration section of the application's config file:
    /// <code>
    /// &lt;section name="eventSystemDataSection" type="TeltaTro.MelsaNex.SolvoVio.EventSystemSettings, TeltaTro.MelsaNex.SolvoVio" /&gt;
    /// &lt;eventSystemDataSection loggingMode="" uploadThreshold="100" uploadTimeLimit="1.00:00:00" ... /&gt;
    /// </code>
    /// An instance made with new holds the defaults and can be changed in code.
    /// </summary>
    public class EventSystemSettings : ConfigurationSection
    {
        private const string _loggingMode = "loggingMode";
        private const string _uploadThreshold = "uploadThreshold";
        private const string _uploadTimeLimit = "uploadTimeLimit";
        private const string _offlineRetryTimeLimit = "offlineRetryTimeLimit";
        private const string _uploadBatchSize = "uploadBatchSize";
        private const string _maxRecordLimit = "maxRecordLimit";
        private const string _eventServiceUrl = "eventServiceUrl";
        private const string _publicIpAddressUrl = "publicIpAddressUrl";

        /// <summary>
        /// Off, Log or Upload; empty leaves the choice to the user's preference.
        /// </summary>
        [ConfigurationProperty(_loggingMode, DefaultValue = "")]
        public string LoggingMode
        {
            get => (string)this[_loggingMode];
            set => this[_loggingMode] = value;
        }

        /// <summary>LoggingMode as a Logging value, or null when it is empty or unknown.</summary>
        public Logging? LoggingModeValue
        {
            get
            {
                Logging mode;
                if (!string.IsNullOrEmpty(LoggingMode) && Enum.TryParse(LoggingMode, true, out mode))
                    return mode;
                return null;
            }
        }

        /// <summary>Number of stored events that starts an upload.</summary>
        [ConfigurationProperty(_uploadThreshold, DefaultValue = 100L)]
        public long UploadThreshold
        {
            get => (long)this[_uploadThreshold];
            set => this[_uploadThreshold] = value;
        }

        /// <summary>Time since the last successful upload that starts an upload.</summary>
        [ConfigurationProperty(_uploadTimeLimit, DefaultValue = "1.00:00:00")]
        public TimeSpan UploadTimeLimit
        {
            get => (TimeSpan)this[_uploadTimeLimit];
            set => this[_uploadTimeLimit] = value;
        }

        /// <summary>Time to wait after a failed upload before trying again.</summary>
        [ConfigurationProperty(_offlineRetryTimeLimit, DefaultValue = "04:00:00")]
        public TimeSpan OfflineRetryTimeLimit
        {
            get => (TimeSpan)this[_offlineRetryTimeLimit];
            set => this[_offlineRetryTimeLimit] = value;
        }

        /// <summary>Largest number of events sent in one upload.</summary>
        [ConfigurationProperty(_uploadBatchSize, DefaultValue = 500L)]
        public long UploadBatchSize
        {
            get => (long)this[_uploadBatchSize];
            set => this[_uploadBatchSize] = value;
        }

        /// <summary>Largest number of events kept in the local store.</summary>
        [ConfigurationProperty(_maxRecordLimit, DefaultValue = 10000L)]
        public long MaxRecordLimit
        {
            get => (long)this[_maxRecordLimit];
            set => this[_maxRecordLimit] = value;
        }

        /// <summary>Address that FusionEventController posts the events to.</summary>
        [ConfigurationProperty(_eventServiceUrl, DefaultValue = "http://127.0.0.1:8085/usage/events")]
        public string EventServiceUrl
        {
            get => (string)this[_eventServiceUrl];
            set => this[_eventServiceUrl] = value;
        }

        /// <summary>Address that SystemInfo.PublicIpAddress reads the public IP address from.</summary>
        [ConfigurationProperty(_publicIpAddressUrl, DefaultValue = "http://127.0.0.1:8085/ip")]
        public string PublicIpAddressUrl
        {
            get => (string)this[_publicIpAddressUrl];
            set => this[_publicIpAddressUrl] = value;
        }
    }
}
