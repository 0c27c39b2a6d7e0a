/*
 * Usage events are data-contract classes serialized to JSON. The abstract Event constructor stamps
 * every event with a common header: its class name, UTC time, device id, session id and product
 * version. Subclasses only add their own members. The device id is loaded from RegistryInfo once
 * per process and cached. If none is stored, the first event built creates and stores one and
 * raises NewDeviceId. DeviceInfo gathers each system fact through a guard that turns any exception
 * into an omitted value. DialogDisplayInfo maps numeric dialog ids to names before storing them.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.Serialization;

namespace TeltaTro.MelsaNex.SolvoVio
{
    /// <summary>
    /// Base of every usage event. SqliteLoggingDataSource stores each event as the JSON that
    /// DataContractJsonSerializer writes for its runtime type; these members head every record.
    /// </summary>
    [DataContract]
    public abstract class Event
    {
        /// <summary>
        /// Set once by the static initializer, so every event in one process shares this id, and
        /// each new process gets a different one.
        /// </summary>
        private static readonly string _sessionId = Guid.NewGuid().ToString();
        /// <summary>
        /// Guid.Empty here means the id has not been loaded yet.
        /// </summary>
        private static Guid _deviceId = Guid.Empty;

        /// <summary>
        /// Set when this process had to make a device id because none was stored; UsageLogger then
        /// logs a DeviceInfo event once and clears it.
        /// </summary>
        public static bool NewDeviceId { get; set; }

        /// <summary>
        /// This runs before any subclass constructor body, so the header is filled in even for
        /// subclasses with no members of their own, such as MiRasterEvalEvent.
        /// </summary>
        protected Event()
        {
            // GetType returns the runtime type, so a GenericEvent records "GenericEvent" even
            // though this code is in Event.
            EventClass = GetType().Name;
            // The "o" format on a UTC DateTime gives a round-trip ISO 8601 string with a Z suffix
            // and seven fractional digits, whatever the current culture.
            TimeStamp = DateTime.UtcNow.ToString("o", CultureInfo.InvariantCulture);
            // Reading DeviceGuid here means the first event ever constructed is what triggers the
            // registry read, and possibly the creation of a new id.
            DeviceId = DeviceGuid.ToString();
            SessionId = _sessionId;
            // The null-conditional yields null when no version is set, and EmitDefaultValue false
            // then drops productVersion from the JSON.
            ProductVersion = UsageLogger.TeltaTroVersion?.ToString();
        }

        /// <summary>
        /// The device id kept in the registry (RegistryInfo); the first event of a device without
        /// one makes a new id, stores it and sets NewDeviceId.
        /// </summary>
        private static Guid DeviceGuid
        {
            get
            {
                // The registry is read only while the cache is still Empty; after that, the cached
                // field is returned.
                if (_deviceId == Guid.Empty)
                {
                    _deviceId = RegistryInfo.DeviceId;
                    // An Empty value read back from the registry means no id was stored, so a
                    // fresh one is made, written back and flagged.
                    if (_deviceId == Guid.Empty)
                    {
                        _deviceId = Guid.NewGuid();
                        RegistryInfo.DeviceId = _deviceId;
                        // Nothing in this class resets the flag; it stays true until code
                        // elsewhere clears it.
                        NewDeviceId = true;
                    }
                }
                return _deviceId;
            }
        }

        /// <summary>
        /// The Order values 0 to 4 fix the header keys in the sequence eventClass, timeStamp,
        /// deviceId, sessionId, productVersion.
        /// </summary>
        [DataMember(Name = "eventClass", Order = 0)]
        public string EventClass { get; private set; }

        /// <summary>UTC time the event was made, ISO 8601.</summary>
        [DataMember(Name = "timeStamp", Order = 1)]
        public string TimeStamp { get; private set; }

        [DataMember(Name = "deviceId", Order = 2)]
        public string DeviceId { get; private set; }

        [DataMember(Name = "sessionId", Order = 3)]
        public string SessionId { get; private set; }

        [DataMember(Name = "productVersion", Order = 4, EmitDefaultValue = false)]
        public string ProductVersion { get; private set; }
    }

    /// <summary>A user action with free-form details.</summary>
    [DataContract]
    public class GenericEvent : Event
    {
        /// <summary>
        /// Like AddInEvent, this keeps the caller's dictionary reference, and a null dictionary
        /// leaves eventDetails out of the JSON.
        /// </summary>
        public GenericEvent(string eventType, Dictionary<string, string> eventDetails)
        {
            EventType = eventType;
            EventDetails = eventDetails;
        }

        [DataMember(Name = "eventType")]
        public string EventType { get; private set; }

        [DataMember(Name = "eventDetails", EmitDefaultValue = false)]
        public Dictionary<string, string> EventDetails { get; private set; }
    }

    /// <summary>An unhandled exception.</summary>
    [DataContract]
    public class MelsaNexCrash : Event
    {
        public MelsaNexCrash(string product, string exceptionType, string stackTrace)
        {
            Product = product;
            ExceptionType = exceptionType;
            StackTrace = stackTrace;
        }

        [DataMember(Name = "product")]
        public string Product { get; private set; }

        [DataMember(Name = "exceptionType")]
        public string ExceptionType { get; private set; }

        [DataMember(Name = "stackTrace")]
        public string StackTrace { get; private set; }
    }

    /// <summary>Start ("start") or end ("close") of a session.</summary>
    [DataContract]
    public class MelsaNexSession : Event
    {
        public MelsaNexSession(string sessionAction, string charset)
        {
            SessionAction = sessionAction;
            Charset = charset;
        }

        [DataMember(Name = "sessionAction")]
        public string SessionAction { get; private set; }

        [DataMember(Name = "charset", EmitDefaultValue = false)]
        public string Charset { get; private set; }

        /// <summary>
        /// Unlike the other members, these two have public setters, so they can be filled in after
        /// construction. Left null, they are omitted.
        /// </summary>
        [DataMember(Name = "subscriptionStatus", EmitDefaultValue = false)]
        public string SubscriptionStatus { get; set; }

        [DataMember(Name = "subscriptionPlan", EmitDefaultValue = false)]
        public string SubscriptionPlan { get; set; }
    }

    /// <summary>The enterprise a licence belongs to.</summary>
    [DataContract]
    public class MelsaNexEnterprise : Event
    {
        public MelsaNexEnterprise(string enterpriseName, string serialNumber)
        {
            EnterpriseName = enterpriseName;
            SerialNumber = serialNumber;
        }

        [DataMember(Name = "enterpriseName")]
        public string EnterpriseName { get; private set; }

        [DataMember(Name = "serialNumber")]
        public string SerialNumber { get; private set; }
    }

    /// <summary>
    /// The machine's hardware and system facts, read through SystemInfo; a fact that cannot be
    /// read (no WMI, no network) is left out.
    /// </summary>
    [DataContract]
    public class DeviceInfo : Event
    {
        /// <summary>
        /// Each fact is read separately through Read, so one failing source, such as no network for
        /// the public address, does not stop the others.
        /// </summary>
        public DeviceInfo()
        {
            MachineManufacturer = Read(SystemInfo.MachineManufacturer);
            MachineModel = Read(SystemInfo.MachineModel);
            OsName = Read(SystemInfo.OS_Name);
            OsVersion = Read(SystemInfo.OS_Version);
            OsArchitecture = Read(SystemInfo.OS_Architecture);
            OsLocale = Read(SystemInfo.OS_Locale);
            // When the reader fails, resolution is null and ScreenResolution stays null. Otherwise
            // the values are joined invariantly: Item1 1920 and Item2 1080 give "1920x1080".
            var resolution = Read(SystemInfo.OS_Resolution);
            if (resolution != null)
                ScreenResolution = string.Format(CultureInfo.InvariantCulture, "{0}x{1}", resolution.Item1, resolution.Item2);
            CpuName = Read(SystemInfo.CPU_Name);
            CpuArchitecture = Read(SystemInfo.CPU_Architecture);
            // The cast to int? makes Read's fallback default(int?), which is null and omitted,
            // rather than 0, which would be logged as a real count.
            PhysicalProcessors = Read(() => (int?)SystemInfo.NumberOfPhysicalProcessors());
            Cores = Read(() => (int?)SystemInfo.NumberOfCores());
            LogicalProcessors = Read(() => (int?)SystemInfo.NumberOfLogicalProcessors());
            MaxClockSpeed = Read(() => (int?)SystemInfo.MaxClockSpeed());
            TotalMemory = Read(() => (int?)SystemInfo.GetTotalMemory());
            DiskSize = Read(() => (int?)SystemInfo.GetHddTotalSize());
            PublicIpAddress = Read(() => SystemInfo.PublicIpAddress);
        }

        /// <summary>
        /// Runs the reader and swallows any exception, returning default(T). For strings and int?
        /// that is null, which EmitDefaultValue false then drops.
        /// </summary>
        private static T Read<T>(Func<T> reader)
        {
            try
            {
                return reader();
            }
            catch (Exception)
            {
                return default(T);
            }
        }

        [DataMember(Name = "machineManufacturer", EmitDefaultValue = false)]
        public string MachineManufacturer { get; private set; }

        [DataMember(Name = "machineModel", EmitDefaultValue = false)]
        public string MachineModel { get; private set; }

        [DataMember(Name = "osName", EmitDefaultValue = false)]
        public string OsName { get; private set; }

        [DataMember(Name = "osVersion", EmitDefaultValue = false)]
        public string OsVersion { get; private set; }

        [DataMember(Name = "osArchitecture", EmitDefaultValue = false)]
        public string OsArchitecture { get; private set; }

        [DataMember(Name = "osLocale", EmitDefaultValue = false)]
        public string OsLocale { get; private set; }

        [DataMember(Name = "screenResolution", EmitDefaultValue = false)]
        public string ScreenResolution { get; private set; }

        [DataMember(Name = "cpuName", EmitDefaultValue = false)]
        public string CpuName { get; private set; }

        [DataMember(Name = "cpuArchitecture", EmitDefaultValue = false)]
        public string CpuArchitecture { get; private set; }

        [DataMember(Name = "physicalProcessors", EmitDefaultValue = false)]
        public int? PhysicalProcessors { get; private set; }

        [DataMember(Name = "cores", EmitDefaultValue = false)]
        public int? Cores { get; private set; }

        [DataMember(Name = "logicalProcessors", EmitDefaultValue = false)]
        public int? LogicalProcessors { get; private set; }

        /// <summary>MHz.</summary>
        [DataMember(Name = "maxClockSpeed", EmitDefaultValue = false)]
        public int? MaxClockSpeed { get; private set; }

        /// <summary>MB.</summary>
        [DataMember(Name = "totalMemory", EmitDefaultValue = false)]
        public int? TotalMemory { get; private set; }

        /// <summary>GB.</summary>
        [DataMember(Name = "diskSize", EmitDefaultValue = false)]
        public int? DiskSize { get; private set; }

        [DataMember(Name = "publicIpAddress", EmitDefaultValue = false)]
        public string PublicIpAddress { get; private set; }
    }

    /// <summary>A command run by the user; for MapBasic menu commands the name of the menu id.</summary>
    [DataContract]
    public class CommandExecution : Event
    {
        public CommandExecution(string commandClass, string commandName, string commandDescription)
        {
            CommandClass = commandClass;
            CommandName = commandName;
            CommandDescription = commandDescription;
        }

        [DataMember(Name = "commandClass")]
        public string CommandClass { get; private set; }

        [DataMember(Name = "commandName")]
        public string CommandName { get; private set; }

        [DataMember(Name = "commandDescription", EmitDefaultValue = false)]
        public string CommandDescription { get; private set; }
    }

    /// <summary>
    /// How long a dialog was shown and how it was closed. A numeric dialog id (the core's dialog
    /// resource id) is logged by its name from DialogIds.
    /// </summary>
    [DataContract]
    public class DialogDisplayInfo : Event
    {
        public DialogDisplayInfo(string dialogId, int timeInSeconds, bool isDialogCanceled)
        {
            int numericId;
            // The id is parsed with NumberStyles.Integer and the invariant culture. "1234" becomes
            // DialogIds.GetName(1234), " -5 " also counts as numeric, and "FileDLG" or "12a" is
            // kept as given.
            DialogId = int.TryParse(dialogId, NumberStyles.Integer, CultureInfo.InvariantCulture, out numericId)
                ? DialogIds.GetName(numericId)
                : dialogId;
            TimeInSeconds = timeInSeconds;
            IsDialogCanceled = isDialogCanceled;
        }

        [DataMember(Name = "dialogId")]
        public string DialogId { get; private set; }

        [DataMember(Name = "timeInSeconds")]
        public int TimeInSeconds { get; private set; }

        [DataMember(Name = "isDialogCanceled")]
        public bool IsDialogCanceled { get; private set; }
    }

    /// <summary>Result of one upload of the event store.</summary>
    [DataContract]
    public class BatchUploadInfo : Event
    {
        public BatchUploadInfo(long batchSize, bool wasSuccessful, int timeInSeconds)
        {
            BatchSize = batchSize;
            WasSuccessful = wasSuccessful;
            TimeInSeconds = timeInSeconds;
        }

        [DataMember(Name = "batchSize")]
        public long BatchSize { get; private set; }

        [DataMember(Name = "wasSuccessful")]
        public bool WasSuccessful { get; private set; }

        [DataMember(Name = "timeInSeconds")]
        public int TimeInSeconds { get; private set; }
    }

    /// <summary>A raster evaluation, logged for crash analysis.</summary>
    [DataContract]
    public class MiRasterEvalEvent : Event
    {
    }

    /// <summary>A hyperlink the user followed.</summary>
    [DataContract]
    public class HyperlinkNavigate : Event
    {
        /// <summary>
        /// The string is stored exactly as passed, with no parsing or checking of the URI.
        /// </summary>
        public HyperlinkNavigate(string hyperlinkUri)
        {
            HyperlinkUri = hyperlinkUri;
        }

        [DataMember(Name = "hyperlinkUri")]
        public string HyperlinkUri { get; private set; }
    }
}
