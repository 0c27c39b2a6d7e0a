/*
 * Holds the console font family and size in a single lazily created instance. The font starts as
 * Consolas at size 14, and values from the appSettings of the executing assembly's configuration
 * file override those defaults. Save writes the current values back, but only to keys that already
 * exist.
 */
using System;
using System.Configuration;
using System.Reflection;

namespace TeltaTro.ThreeD.Helper
{
  /// <summary>
  ///  TeltaTro 3D Addin Console Settings.
  /// </summary>
  public class Settings
  {
    private readonly Configuration _config;
    private Settings()
    {
      // Defaults are set first, so a missing key, a blank value or a failed open keeps them.
      CONSOLE_FONT_FAMILY = "Consolas";
      CONSOLE_FONT_SIZE = 14;
      try
      {
        _config = ConfigurationManager.OpenExeConfiguration(Assembly.GetExecutingAssembly().Location);
        var key = _config.AppSettings.Settings["CONSOLE_FONT_FAMILY"];
        if (key != null && !string.IsNullOrWhiteSpace(key.Value))
        {
          CONSOLE_FONT_FAMILY = key.Value;
        }
      }
      catch
      {
        CONSOLE_FONT_FAMILY = "Consolas";
      }

      try
      {
        _config = ConfigurationManager.OpenExeConfiguration(Assembly.GetExecutingAssembly().Location);
        var key = _config.AppSettings.Settings["CONSOLE_FONT_SIZE"];
        // Non-numeric and non-positive values are ignored; for example "0" or "abc" keeps 14.
        if (key != null && Int32.TryParse(key.Value, out var size) && size > 0)
        {
          CONSOLE_FONT_SIZE = size;
        }
      }
      catch
      {
        CONSOLE_FONT_SIZE = 14;
      }

    }

    private static Settings _default;
    public static Settings Default
    {
      get
      {
        // Created on first access; every later access returns the same instance.
        return _default ?? (_default = new Settings());
      }
    }

    public string CONSOLE_FONT_FAMILY { get; set; }
    public int CONSOLE_FONT_SIZE { get; set; }

    public void Save()
    {
      try
      {
        // Missing keys are not added; if the configuration failed to open, the exception from the
        // null reference is swallowed and nothing is saved.
        var key = _config.AppSettings.Settings["CONSOLE_FONT_FAMILY"];
        if (key != null)
        {
          key.Value = CONSOLE_FONT_FAMILY;
        }
        key = _config.AppSettings.Settings["CONSOLE_FONT_SIZE"];
        if (key != null)
        {
          key.Value = CONSOLE_FONT_SIZE.ToString();
        }
        // Modified mode writes only the settings that changed.
        _config.Save(ConfigurationSaveMode.Modified);

      }

      catch
      {
        // ignored

      }

    }

  }

}
