/*
 * Collects application, build and locale details at construction into read-only properties.
 * Version and title come from the core and the executing assembly, licensee details from
 * constants, and build metadata from a RevisionInfo instance. Locale, charset and number
 * formatting come from MapBasic expressions evaluated through the command controller. SampleDate
 * alone is evaluated on every read instead of being stored.
 */
using System;
using System.Globalization;
using System.Reflection;
using TeltaTro.Application;
using TeltaTro.Commands;
using TeltaTro.Constants;
using GartaTix.Properties;

namespace GartaTix
{
    public class ApplicationInformation
    {
        /// <summary>
        /// Source code repository
        /// </summary>
        private readonly string _svnRepoUrl;


        /// <summary>
        /// Branch
        /// </summary>
        private readonly string _branch;

        public ApplicationInformation()
        {
            var a = Assembly.GetExecutingAssembly();
            ApplicationVersion = TeltaTroCore.GetVersionDisplayString();
            // Uses the first AssemblyTitleAttribute on the assembly, so the cast and index throw
            // if none is declared.
            ApplicationName = ((AssemblyTitleAttribute)a.GetCustomAttributes(typeof(AssemblyTitleAttribute), false)[0]).Title;
            // Uses the revision part of the assembly version, formatted with the invariant culture
            // so its digits do not depend on the user's locale.
            BuildNumber = a.GetName().Version.Revision.ToString(CultureInfo.InvariantCulture);
	        // A null registered owner or organization becomes an empty string, so these two
	        // properties are not null.
	        Licensee = TeltaTroConstants.RegisteredOwner ?? string.Empty;
            LicenseeOrganization = TeltaTroConstants.RegisteredOrg ?? string.Empty;

            var revisionInfo = new RevisionInfo();
            BuildDate = revisionInfo.BuildDate;
            _svnRepoUrl = revisionInfo.SvnRepoUrl;
            _branch = revisionInfo.Branch;
            ShowBuildVersion = revisionInfo.ShowBuildVersion;
            BuildType = revisionInfo.BuildType.ToString();
            SvnUserName = revisionInfo.SvnUserName;
            RevisionNumber = revisionInfo.RevisionNumber;
            BuildVersion = revisionInfo.BuildVersion;

            // The four evaluations run in order inside one try. If one throws, the rest are
            // skipped and their properties stay null, e.g. SampleNumber if the locale lookup
            // fails.
            try
            {
                UILocale = MapBasicCommand.CommandController.EvalMapBasicCommand("SystemInfo(23)");
                AppLocale = MapBasicCommand.CommandController.EvalMapBasicCommand("SystemInfo(24)");
                Charset = MapBasicCommand.CommandController.EvalMapBasicCommand("SystemInfo(5)");
                // Formats a fixed negative decimal so the result shows the current decimal
                // separator and negative-number style.
                SampleNumber = MapBasicCommand.CommandController.EvalMapBasicCommand("FormatNumber$(-12345.67)");
            }
            catch
            {
                // known to watch out not initializing all properties here
            }
        }

        public string ApplicationVersion { get; }
        public string ApplicationName { get; }
        public string BuildNumber { get; }
        /// <summary>
        /// Exposes the branch read from RevisionInfo.
        /// </summary>
        public string BuildLocation => _branch;
        public string Licensee { get; }
        public string LicenseeOrganization { get; }
        public DateTime BuildDate { get; }
        public bool ShowBuildVersion { get; }
        public string BuildType {get;}
        public string SvnUserName { get; }
        public string RevisionNumber { get;}
        public string BuildVersion { get; }

        /// <summary>
        /// An 8-byte pointer means a 64-bit process, which gets the resource label; a 32-bit
        /// process gets an empty string.
        /// </summary>
        public string AppPlatform => (IntPtr.Size == 8) ? Resources.ApplicationInfo_64bit_Text : "";

        public string UILocale { get; }
        public string AppLocale { get; }
        public string Charset { get; }

        public string SampleDate
        {
            get
            {
                try
                {
                    // Parses a fixed en-US date-time with an explicit pattern, then converts it
                    // back with str$, showing how current settings render a date. Any failure
                    // returns an empty string.
                    return MapBasicCommand.CommandController.EvalMapBasicCommand("str$(StringToDateTime(\"03/31/2021 01:45:00 PM\", \"MM/dd/yyyy hh:mm:ss tt\", \"en-US\"))");
                }
                catch
                {
                    return "";
                }
            }
        }

        public string SampleNumber { get; }
    }
}
