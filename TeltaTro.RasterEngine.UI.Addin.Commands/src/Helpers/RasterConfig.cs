using System;
using System.Globalization;
using System.IO;
using System.Xml.Serialization;
using TeltaTro.RasterEngine.UI.Resources;

namespace TeltaTro.RasterEngine.UI.Addin.Utililty
{
    /// <summary>The raster handler's preferences.</summary>
    public class HandlerPreferences
    {
        /// <summary>The raster handler gives block access to the raster, which the display-quality methods need.</summary>
        public bool BlockAccess { get; set; }
    }

    /// <summary>The user's raster preferences (edited in the Preferences dialog).</summary>
    public class RasterUserPreferences
    {
        public HandlerPreferences Handler { get; set; } = new HandlerPreferences();

        /// <summary>The colour button shows the name of the active colour table.</summary>
        public bool ShowColorName { get; set; } = true;

        /// <summary>Raster tasks run one after another in the task manager.</summary>
        public bool TaskManagerSequentialMode { get; set; }

        /// <summary>Folder for temporary rasters (empty: the system's temporary folder).</summary>
        public string TemporaryDirectory { get; set; } = string.Empty;
    }

    /// <summary>
    /// The add-in's configuration: the user's preferences, kept in RasterPreferences.xml in the user's application
    /// data, and the language of its texts.
    /// </summary>
    public static class RasterConfig
    {
        public static string PreferencesFile { get; set; } = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "TeltaTro", "Raster", "RasterPreferences.xml");

        /// <summary>The saved preferences, or the defaults when none are saved (or the file cannot be read).</summary>
        public static RasterUserPreferences GetUserPreferences()
        {
            if (!File.Exists(PreferencesFile))
                return new RasterUserPreferences();
            try
            {
                using (var stream = File.OpenRead(PreferencesFile))
                {
                    return (RasterUserPreferences)new XmlSerializer(typeof(RasterUserPreferences)).Deserialize(stream) ?? new RasterUserPreferences();
                }
            }
            catch (InvalidOperationException)
            {
                return new RasterUserPreferences();
            }
        }

        public static void SaveUserPreferences(RasterUserPreferences preferences)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(PreferencesFile));
            using (var stream = File.Create(PreferencesFile))
            {
                new XmlSerializer(typeof(RasterUserPreferences)).Serialize(stream, preferences);
            }
        }

        /// <summary>Shows the add-in's texts in the language <paramref name="cultureName"/>.</summary>
        public static void SetResourceLocale(string cultureName)
        {
            Strings.Culture = CultureInfo.GetCultureInfo(cultureName);
        }
    }

    /// <summary>The preferences the ribbon reads.</summary>
    public static class PreferenceProvider
    {
        public static bool ShowColorNameEnabled
        {
            get { return RasterConfig.GetUserPreferences().ShowColorName; }
        }
    }
}
