using System;
using System.IO;
using System.Reflection;
using System.Xml;
using System.Xml.Serialization;

namespace GartaTix
{
    /// <summary>A command as ExportCommandstoXml writes it to commands.xml / keycommands.xml.</summary>
    public class GartaTixCommand
    {
        public string Name { get; set; }
        public int MenuId { get; set; }
        public string DisplayText { get; set; }
        public string MenuItemText { get; set; }
        public string MenuItemToggleText { get; set; }
        public string ToolTipText { get; set; }
        public string ToolTipDescription { get; set; }
        public string ToolTipDisabledText { get; set; }
        public string SmallIcon { get; set; }
        public string LargeIcon { get; set; }
        public string KeyGesture { get; set; }
    }

    /// <summary>A vector (OGR) driver as ExportOGRDriverMetadataToXml writes it to OGRDrivers.xml.</summary>
    public class OGRDriver
    {
        public string Name { get; set; }
        public string LongName { get; set; }
        public string Extension { get; set; }
        public string Capabilities { get; set; }
        public XmlElement OpenOptions { get; set; }
        public XmlElement DriverCreationOptions { get; set; }
        public XmlElement LayerCreationOptions { get; set; }
        public string HelpURL { get; set; }
    }

    /// <summary>The kind of build the program is.</summary>
    public enum BuildType
    {
        Release,
        Debug
    }

    /// <summary>
    /// Where and when this program was built, as the About page shows it: the build date is the
    /// date of the program file, the version its assembly version. A source build has no
    /// repository details.
    /// </summary>
    public class RevisionInfo
    {
        public RevisionInfo()
        {
            var assembly = Assembly.GetExecutingAssembly();
            var location = assembly.Location;
            BuildDate = !string.IsNullOrEmpty(location) && File.Exists(location) ? File.GetLastWriteTime(location) : DateTime.MinValue;
            BuildVersion = assembly.GetName().Version.ToString();
#if DEBUG
            BuildType = BuildType.Debug;
#else
            BuildType = BuildType.Release;
#endif
            ShowBuildVersion = BuildType == BuildType.Debug;
            SvnRepoUrl = string.Empty;
            Branch = string.Empty;
            SvnUserName = string.Empty;
            RevisionNumber = string.Empty;
        }

        public DateTime BuildDate { get; }
        public string SvnRepoUrl { get; }
        public string Branch { get; }
        public bool ShowBuildVersion { get; }
        public BuildType BuildType { get; }
        public string SvnUserName { get; }
        public string RevisionNumber { get; }
        public string BuildVersion { get; }
    }
}
