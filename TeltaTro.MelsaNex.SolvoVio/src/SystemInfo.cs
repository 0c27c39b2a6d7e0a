using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Management;
using System.Globalization;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using System.DirectoryServices.ActiveDirectory;


namespace TeltaTro.MelsaNex.SolvoVio
{
      /// <summary>
      /// Static helpers that read machine, OS, processor, memory, disk and network details through
      /// WMI, performance counters and Environment. Most WMI readers take the first instance only,
      /// while the Sum-based readers add up every instance.
      /// </summary>
      public class SystemInfo
    {
        #region Disk Performance Counters
        private static PerformanceCounter _diskRead;
        private static PerformanceCounter _diskWrite;
        private static PerformanceCounter _diskAverageTimeRead;
        private static PerformanceCounter _diskAverageTimeWrite;
        private static PerformanceCounter _diskTime;
        #endregion

        #region Computer and OS Methods
        /// <summary>
        /// Method to get the Current Computer Name
        /// </summary>
        /// <returns>String Value containing the Computer Name</returns>
        public static string CompName()
        {
            return Environment.MachineName;
        }



        public static string MachineManufacturer()
        {
            return GetSystemInformation("Manufacturer", "Win32_ComputerSystem");
        }


        public static string MachineModel()
        {
            return GetSystemInformation("Model", "Win32_ComputerSystem");
        }


        /// <summary>
        /// Returns OS Name
        /// </summary>
        /// <returns>OS Name as a string</returns>
        public static string OS_Name()
        {
            string osName = string.Empty;
            // The query result is not disposed. If the query returns no rows, the empty string is
            // returned.
            var searcher = new ManagementObjectSearcher("SELECT Caption FROM Win32_OperatingSystem");

            foreach (ManagementObject managementObject in searcher.Get())
            {
                osName = managementObject["Caption"].ToString();
                break;
            }

            return osName;
        }


        /// <summary>
        /// Method to get the OS Version Number
        /// </summary>
        /// <returns>Version Number as a string</returns>
        public static string OS_Version()
        {
            string osVersion = string.Empty;
            var searcher = new ManagementObjectSearcher("SELECT Version FROM Win32_OperatingSystem");

            foreach (ManagementObject managementObject in searcher.Get())
            {
                osVersion = managementObject["Version"].ToString();
                break;
            }

            return osVersion;
        }

        /// <summary>
        /// Returns the OS Architecture
        /// </summary>
        /// <returns>String Object (x86 or 64-Bit)</returns>
        public static string OS_Architecture()
        {
            string osArchitecture = string.Empty;
            var searcher = new ManagementObjectSearcher("SELECT OSArchitecture FROM Win32_OperatingSystem");

            foreach (ManagementObject managementObject in searcher.Get())
            {
                osArchitecture = managementObject["OSArchitecture"].ToString();
                break;
            }

            return osArchitecture;
        }


        public static Tuple<int, int> OS_Resolution()
        {
            System.Drawing.Size resolutiondetail = SystemInformation.PrimaryMonitorSize;
            return new Tuple<int, int>(resolutiondetail.Width, resolutiondetail.Height);
        }

        public static string OS_Locale()
        {
            return CultureInfo.InstalledUICulture.Name;
        }


        public static string PublicIpAddress
        {
            get
            {
                string ipAddress = null;
                try
                {
                    using (var client = new System.Net.WebClient())
                    {
                        // Makes a web request to the service set in eventSystemDataSection
                        // (publicIpAddressUrl) on every read. Any failure, including no network,
                        // gives null.
                        ipAddress = client.DownloadString(UsageLogger.EventTrackingSettings.PublicIpAddressUrl);
                    }
                }
                catch (Exception ) { }

                return ipAddress;
            }
        }

        #endregion


        #region Processor Information Methods

        /// <summary>
        /// Method to return the Total Number of Physical Processors
        /// </summary>
        /// <returns>Total Number of Processors (integer)</returns>
        public static int NumberOfPhysicalProcessors()
        {

            // Sums over every Win32_ComputerSystem instance, of which there is normally one.
            return new ManagementObjectSearcher("Select NumberOfProcessors from Win32_ComputerSystem").Get().Cast<ManagementBaseObject>()
              .Sum(item => int.Parse(item["NumberOfProcessors"].ToString()));
        }


        /// <summary>
        /// Method to return the Number of Processor Cores
        /// </summary>
        /// <returns>Total Number of Cores (integer)</returns>
        public static int NumberOfCores()
        {
            return new ManagementObjectSearcher("Select NumberOfCores from Win32_Processor").Get().Cast<ManagementBaseObject>().Sum(item => int.Parse(item["NumberOfCores"].ToString()));
        }

        /// <summary>
        /// Method to return the Number of Logical Processors
        /// </summary>
        /// <returns>Total Number of Logical Processors</returns>
        public static int NumberOfLogicalProcessors()
        {
            return Environment.ProcessorCount;
        }




        /// <summary>
        /// Method to Determine the Current Clock Speed of the processor
        /// </summary>
        /// <returns>Returns Int of the Processor's Current Clock Speed</returns>
        public static int CurrentClockSpeed()
        {

            // Adds the current speed of each processor instance, so on a machine with two sockets
            // the result is about double one chip's speed.
            return new ManagementObjectSearcher("Select CurrentClockSpeed from Win32_Processor").Get().Cast<ManagementBaseObject>().Sum(item =>
              {
                  return int.Parse(item["CurrentClockSpeed"].ToString());
              });

        }


        /// <summary>
        /// Method to Determine the Maximum Rated Clock Speed of the processor
        /// </summary>
        /// <returns>Maximum Clock Speed as Integer</returns>
        public static int MaxClockSpeed()
        {

            return new ManagementObjectSearcher("Select MaxClockSpeed from Win32_Processor").Get().Cast<ManagementBaseObject>().Sum(item =>
            {
                return int.Parse(item["MaxClockSpeed"].ToString());
            });
        }


        /// <summary>
        /// Method to return a string containing Processor Speed, Manufacturer, and Type
        /// </summary>
        /// <returns>String containing Processor Information</returns>
        /// <remarks>Use when gathering system type information before and after task monitoring to determine if any changes occur while perform the task</remarks>
        public static string GetProcessorInformation()
        {
            var processor = new ManagementClass("win32_processor");
            ManagementObjectCollection processorInfo = processor.GetInstances();
            string processorInformation = string.Empty;

            foreach (ManagementObject o in processorInfo)
            {
                var modelName = (string)o["Name"];
                // Turns the (TM), (R) and (C) markings into the real symbols and collapses runs of
                // spaces. The four-space replace runs first, so a run of four spaces ends up as
                // one.
                modelName = modelName.Replace("(TM)", "\x2122").Replace("(tm)", "\x2122").Replace("(R)", "\xAE").Replace("(r)", "\xAE").Replace("(C)", "\xA9").Replace("(c)", "\xA9").Replace("    ", " ").Replace("  ", " ");
                // The value is overwritten on each loop, so with several processors only the last
                // one is reported.
                processorInformation = modelName + ", " + (string)o["Caption"] + ", " + (string)o["SocketDesignation"];
            }

            return processorInformation;
        }


        /// <summary>
        /// Method to determine Current Processor Percent Time (old method, not as accurate)
        /// </summary>
        /// <returns>Current Processor Percent Time as a double.</returns>
        public static double PercentProcessorTime()
        {
            var searcher = new ManagementObjectSearcher("SELECT PercentProcessorTime FROM Win32_PerfFormattedData_Counters_ProcessorInformation WHERE Name = '_Total'");
            return searcher.Get().Cast<ManagementBaseObject>()
              .Sum(item => double.Parse(item["PercentProcessorTime"].ToString()));
        }


        /// <summary>
        /// Retrieves the current processor percent time (i.e. utilization) for just the TeltaTro application.
        /// </summary>
        /// <returns>CPU utilization in percentage points, ranging from 0.00 to number of logical cores * 100.</returns>
        public static double PercentProcessorTimeMiPro()
        {
            // Reads the "TeltaTrow" process instance. The first NextValue of a new counter normally
            // returns 0, so a second sample is taken after a short wait.
            var processMiPro = new PerformanceCounter("Process", "% Processor Time", "TeltaTrow", true);
            processMiPro.NextValue();
            System.Threading.Thread.Sleep(1000);
            return processMiPro.NextValue();
        }

        /// <summary>
        /// Retrieves the current processor percent time (i.e. utilization) for all processes on this PC.
        /// </summary>
        /// <returns>CPU utilization in percentage points, ranging from 0.00 to number of logical cores * 100.</returns>
        public static double PcPercentProcessorTime()
        {
            var cpuCounter = new PerformanceCounter("Processor", "% Processor Time", "_Total", true);
            // The first sample is thrown away because a rate counter needs two samples. The two
            // reads are separated by a short wait.
            cpuCounter.NextValue();
            System.Threading.Thread.Sleep(1000);
            return double.Parse(cpuCounter.NextValue().ToString(CultureInfo.InvariantCulture));
           
        }

        /// <summary>
        /// Method to return the CPU Architecture Type
        /// </summary>
        /// <returns>Architecture code (string)</returns>
        public static string CPU_Architecture()
        {
            ///-- 			    0 - x86
            ///--					1 - MIPS
            ///--					2 - Alpha
            ///--					3 - PowerPC
            ///--					9 - x64
            string cpuArch = string.Empty;
            var searcher = new ManagementObjectSearcher("SELECT Architecture FROM Win32_Processor");

            foreach (ManagementObject managementObject in searcher.Get())
            {
               
                cpuArch = managementObject["Architecture"].ToString();
                break;
            }

            return cpuArch;
        }


        /// <summary>
        /// Method to return the CPU Name
        /// </summary>
        /// <returns>String value containing CPU Name</returns>
        public static string CPU_Name()
        {
            string cpuName = string.Empty;
            var searcher = new ManagementObjectSearcher("SELECT Name FROM Win32_Processor");

            foreach (ManagementObject managementObject in searcher.Get())
            {
                cpuName = managementObject["Name"].ToString();
                break;
            }

            return cpuName;
        }


        /// <summary>
        /// Returns Manufacturer of CPU
        /// </summary>
        /// <returns>String Value of Manufacturer Name</returns>
        public static string GetCpuManufacturer()
        {
            return GetSystemInformation("Manufacturer", "Win32_Processor");
        }


        public static int GetCpuCurrentClockSpeed()
        {

            // This reads MaxClockSpeed, not the current speed. When there are no instances the
            // helper returns the boxed int -1, and the string cast on it throws rather than
            // falling back to 0.
            if (int.TryParse((string)GetSystemInformationValue("MaxClockSpeed", "Win32_Processor"), out int clockSpeed))
            {
                return clockSpeed;
            }

            return 0;
        }

        public static int GetCpuLogicalProcessors()
        {
            if (int.TryParse((string)GetSystemInformationValue("NumberOfLogicalProcessors", "Win32_Processor"), out int processors))
            {
                return processors;
            }

            return 0;
        }

        /// <summary>
        /// Returns the current CPU load for the process
        /// </summary>
        /// <param name="process"></param>
        /// <returns>Int value of the current CPU load</returns>
        public static int CpuLoadCounter(Process process)
        {
            if (CpuCounter == null)
            {
                // The counter is created once for whichever process is passed first. Later calls
                // with another process keep reading that first process.
                CpuCounter = new PerformanceCounter("Process", "% Processor Time", process.ProcessName);
            }

            // The first call reports 0 because the counter needs two samples. Values over 100 are
            // possible on machines with more than one logical processor.
            return Convert.ToInt32(Math.Abs(CpuCounter.NextValue()));
        }

        /// <summary>
        /// Creates a get/set for the cpu performace counter
        /// </summary>
        public static PerformanceCounter CpuCounter { get; set; }

        #endregion

        #region Memory Methods

           
        public static double AvailableSystemMemory()
        {
            try
            {
                var memoryCounter = new PerformanceCounter("Memory", "Available MBytes", true);
                float avail = memoryCounter.NextValue(); //Collects Value in MB
                return double.Parse(avail.ToString(CultureInfo.InvariantCulture));
            }
            catch (Exception)
            {
                return -1;
            }
        }

        /// <summary>
        /// Method to return the current system memory page size
        /// </summary>
        /// <returns>Integer of the current memory page size</returns>
        /// <example>
        ///     <code language="CS">
        ///             SystemInfo.CurrentPageSizeSystemMemory;
        ///         </code>
        /// </example>
        /// <remarks>Use when gathering information on memory before and after run to see what, if any changes occured</remarks>
        public static int CurrentPageSizeSystemMemory()
        {
            return Environment.SystemPageSize;
        }


        /// <summary>
        /// Returns the current memory usage for the process
        /// </summary>
        /// <param name="process"></param>
        /// <param name="returnInMegabytes"></param>
        /// <returns>Long value of the current memory usage</returns>
        public static long MemoryCurrentWorkingSetMemory(Process process, bool returnInMegabytes = false)
        {
            if (MemoryCounter == null)
            {
                // Like CpuCounter, this is bound to the first process passed in and is then reused
                // for every later process.
                MemoryCounter = new PerformanceCounter("Process", "Working Set", process.ProcessName);
            }

            var memory = MemoryCounter;
            // Converts bytes to MB by dividing twice by 1024. Example: 268435456 bytes gives 256.
            // NextValue is read only once in either branch.
            return Convert.ToInt64(returnInMegabytes ? Math.Abs(memory.NextValue() / 1024) / 1024 : Math.Abs(memory.NextValue()));
        }

        /// <summary>
        /// Creates a get/set for the memory performace counter
        /// </summary>
        public static PerformanceCounter MemoryCounter { get; set; }


        public static int GetTotalMemory()
        {
            var searcher = new ManagementObjectSearcher("SELECT Capacity FROM Win32_PhysicalMemory");
            // Capacity is in bytes and is divided by 1024 twice to get MB. The total across all
            // memory modules is returned.
            var capacities = searcher.Get().Cast<ManagementObject>().Select(wniPart => Convert.ToInt64(wniPart.Properties["Capacity"].Value) / 1024).ToList();
            if (capacities.Count > 0)
            {
                return Convert.ToInt32(capacities.Sum() / 1024);
            }
            return -1;
        }

        #endregion

        #region Disk Methods
        /// <summary>
        /// Method to get the Current Hard Disk Disk Read
        /// </summary>
        public static float GetHddDiskRead
        {
            get
            {
                if (_diskRead == null)
                {
                    _diskRead = new PerformanceCounter("PhysicalDisk", "Disk Read Bytes/sec", "_Total");
                }

                return GetDiskRead();
            }
        }


        /// <summary>
        /// Method to get the Current Hard Disk Disk Write
        /// </summary>
        public static float GetHddDiskWrite
        {
            get
            {
                if (_diskWrite == null)
                {
                    _diskWrite = new PerformanceCounter("PhysicalDisk", "Disk Write Bytes/sec", "_Total");
                }
                return GetDiskWrite();

            }
        }


        /// <summary>
        /// Method to get the Current Hard Disk Average Time Read
        /// </summary>
        public static float GetHddDiskAverageTimeRead
        {
            get
            {
                if (_diskAverageTimeRead == null)
                {
                    _diskAverageTimeRead = new PerformanceCounter("PhysicalDisk", "Avg. Disk sec/Read", "_Total");
                }

                return GetDiskAverageTimeRead();
            }
        }


        /// <summary>
        /// Method to get the Current Hard Disk Average Time Write
        /// </summary>
        public static float GetHddDiskAverageTimeWrite
        {
            get
            {
                if (_diskAverageTimeWrite == null)
                {
                    _diskAverageTimeWrite = new PerformanceCounter("PhysicalDisk", "Avg. Disk sec/Write", "_Total");
                }

                return GetDiskAverageTimeWrite();
            }
        }

        /// <summary>
        /// Method to Get the Hard Disk Disk Time Percentage
        /// </summary>
        public static float GetHddDiskTimePercentage
        {
            get
            {
                if (_diskTime == null)
                {
                    _diskTime = new PerformanceCounter("PhysicalDisk", "% Disk Time", "_Total");
                }

                return GetDiskTime();
            }
        }

        /// <summary>
        /// Method to Get the Hard Disk Model
        /// </summary>
        public static string GetHddModel()
        {
            return GetSystemInformation("Model", "Win32_DiskDrive");
        }


        /// <summary>
        /// Method to get Hard Disk Size in GB
        /// </summary>
        public static int GetHddTotalSize()
        {
            var searcher = new ManagementObjectSearcher(new WqlObjectQuery("SELECT * FROM Win32_DiskDrive"));

            foreach (var o in searcher.Get().Cast<ManagementObject>())
            {
                // Reports only the first disk in GB. The rounding to 2 places is then lost in the
                // conversion to int.
                return Convert.ToInt32(Math.Round(Convert.ToDouble(o["Size"]) / 1024 / 1024 / 1024, 2));
            }
            return -1;
        }


        /// <summary>
        /// Method to get Total Free Hard Disk Space
        /// </summary>
        public static long GetHddTotalFreeSpace(int driveIndex)
        {
            var allDrives = DriveInfo.GetDrives();

            // An index equal to Length passes this check and then fails at the array access with
            // IndexOutOfRangeException.
            if (driveIndex > allDrives.Length || driveIndex < 0)
            {
                throw new Exception($"GetHddAvailableSpace Method Failed: Specified Drive index is outside of the returned  DriveInfo.GetDrives() Count.\rSpecified Drive Index: {driveIndex}\rallDrivesCount: {allDrives.Length}");
            }
            // TotalFreeSpace is in bytes, a long: more than about 2 GB free would overflow an int.
            return allDrives[driveIndex].TotalFreeSpace;
        }

        public static long GetHddTotalFreeSpace(string driveLetter)
        {
            // First throws when no drive name contains the text, and the match is by substring.
            return DriveInfo.GetDrives().First(x => x.Name.Contains(driveLetter)).TotalFreeSpace;
        }
        #endregion

        #region Private Methods


        /// <summary>
        /// Gets the disk read
        /// </summary>
        /// <returns>float value of the disk read</returns>
        private static float GetDiskRead()
        {
            // Turns bytes per second into KB per second with one decimal place.
            return (float)Math.Round(_diskRead.NextValue() / 1024, 1);
        }


        /// <summary>
        /// Gets the disk write
        /// </summary>
        /// <returns>float value of the disk write</returns>
        private static float GetDiskWrite()
        {
            return (float)Math.Round(_diskWrite.NextValue() / 1024, 1);
        }


        /// <summary>
        /// Gets the average disk time read
        /// </summary>
        /// <returns>float value of the average disk time read</returns>
        private static float GetDiskAverageTimeRead()
        {
            // Turns seconds into milliseconds with one decimal place.
            return (float)Math.Round(_diskAverageTimeRead.NextValue() * 1000, 1);
        }


        /// <summary>
        /// Gets the average disk time write
        /// </summary>
        /// <returns>float value of the average disk time write</returns>
        private static float GetDiskAverageTimeWrite()
        {
            return (float)Math.Round(_diskAverageTimeWrite.NextValue() * 1000, 1);
        }


        /// <summary>
        /// Gets the disk time count
        /// </summary>
        /// <returns>float value of the disk time count</returns>
        private static float GetDiskTime()
        {
            return (float)Math.Round(_diskTime.NextValue(), 1);
        }

        public static string MacAddress()
        {
            try
            {
               // Takes the first interface that is up, which can be a loopback or tunnel. The
               // address comes back as bare hex digits; if no interface is up the result is null.
               return NetworkInterface.GetAllNetworkInterfaces().Where(nic => nic.OperationalStatus == OperationalStatus.Up)
                    .Select(nic => nic.GetPhysicalAddress().ToString()).FirstOrDefault();
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        public static string UserDomainName()
        {
            try
            {
                return Environment.UserDomainName;
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        public static string MachineDomainName()
        {
            try
            {
                // Throws when the machine is not joined to a domain, which comes back as the empty
                // string.
                return Domain.GetComputerDomain().Name;
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        #endregion


        /// <summary>
        /// Returns the string value of a specific parameter name from a specific management class
        /// </summary>
        /// <param name="parameterName">Name of the parameter for which you want to return the value</param>
        /// <param name="managementClass">Management class containing the above parameter</param>
        /// <returns>String value of the specified parameter retrieved from the given management class</returns>
        private static string GetSystemInformation(string parameterName, string managementClass)
        {
            var searcher = new ManagementClass(managementClass);

            // Returns null when the class has no instances. The instances are queried a second
            // time below.
            if (searcher.GetInstances().Count == 0)
            {
                return null;
            }

            return searcher.GetInstances().Cast<ManagementObject>().First()[parameterName].ToString();
        }

        /// <summary>
        /// Returns the value of a specific parameter name from a specific management class
        /// </summary>
        /// <param name="parameterName">Name of the parameter for which you want to return the value</param>
        /// <param name="managementClass">Management class containing the above parameter</param>
        /// <returns>The value of the specified parameter retrieved from the given management class</returns>
        private static object GetSystemInformationValue(string parameterName, string managementClass)
        {
            var searcher = new ManagementClass(managementClass);

            if (searcher.GetInstances().Count == 0)
            {
                // Returns the boxed int -1 here but a string on the normal path, so callers that
                // cast to string get an exception in this case.
                return -1;
            }

            return searcher.GetInstances().Cast<ManagementObject>().First()[parameterName].ToString();
        }


        /// <summary>
        /// Returns a double value of the total milliseconds between two dates
        /// </summary>
        /// <param name="startdate">Start date</param>
        /// <param name="enddate">End date</param>
        /// <returns>Double value of total milliseconds</returns>
        public static double Total_Milliseconds(string startdate, string enddate)
        {
            // Parsing follows the current culture, so the input strings must match its date
            // format.
            DateTime beginningDate = Convert.ToDateTime(startdate);
            DateTime endingDate = Convert.ToDateTime(enddate);
            // Duration() makes the result non-negative whatever order the dates come in.
            TimeSpan ts = endingDate.Subtract(beginningDate).Duration();
            return ts.TotalMilliseconds;
        }
    }
}
