/*
 * Holds the geocoding defaults for the point symbol, the output data case and whether points are
 * created, stored as appSettings in the config file of the executing assembly. The singleton first
 * sets built-in defaults and then overwrites them with any stored values. Save writes all three
 * back. Read and write errors are swallowed, so a missing or unreadable file leaves the defaults
 * in place.
 */
using GeocodeAddin.Model;
using System;
using System.Configuration;
using System.Reflection;

namespace GeocodeAddin
{
  internal class Settings
  {
    #region constants
    private const string symbolDefault = "Symbol(34,255,18)";
    private const string OutputDataCaseDefault = "0";
    private const string createPointsDefault = "1";
    #endregion

    #region Fields
    private static Settings _default;
    private Configuration _config;
    #endregion Fields

    #region Properties

    public string DT_SYMBOL { get; set; }

    public Cases DT_OUTPUT_DATA_CASE { get; set; }

    public bool DT_CREATE_POINTS { get; set; }

    public static Settings Default
    {
      get
      {
        return _default ?? (_default = new Settings());
      }
    }

    #endregion Properties 
    private readonly object _syncLock = new object();
    #region Constructors and Destructors

    private Settings()
    {
      ResetDefaults();
      ReadConfig();
    }

    /// <summary>
    /// Returns defaultVal when the config is not loaded, the key is blank or absent, or the lookup
    /// throws.
    /// </summary>
    private string GetString(string key, string defaultVal)
    {
      string val = defaultVal;
      if (_config != null && !string.IsNullOrWhiteSpace(key))
      {
        try
        {
          KeyValueConfigurationElement keyValue = _config.AppSettings.Settings[key];
          if (keyValue != null)
          {
            val = keyValue.Value;
          }
        }
        catch
        {
          val = defaultVal;
        }
      }

      return val;
    }

    /// <summary>
    /// Updates the key if it exists and adds it otherwise; the change stays in memory until Save
    /// calls _config.Save.
    /// </summary>
    private void SetValue<TValue>(string key, TValue value)
    {
      if (_config != null && !string.IsNullOrWhiteSpace(key))
      {
        try
        {
          KeyValueConfigurationElement keyValue = _config.AppSettings.Settings[key];
          if (keyValue != null)
          {
            keyValue.Value = value.ToString();
          }
          else
          {
            _config.AppSettings.Settings.Add(new KeyValueConfigurationElement(key, value.ToString()));
          }
        }
        catch (Exception)
        {
        }
      }
    }

    public void ResetDefaults()
    {
      DT_SYMBOL = symbolDefault;
      Cases val = Cases.Mixed;
      // TryParse reads "0" as the Cases value 0, whatever its name; if parsing failed, val would
      // become default(Cases), not Mixed.
      Enum.TryParse(OutputDataCaseDefault, out val);
      DT_OUTPUT_DATA_CASE = val;
      DT_CREATE_POINTS = true;
    }

    public void Save()
    {
      lock (_syncLock)
      {
        try
        {
          SetValue<string>("DT_SYMBOL", DT_SYMBOL);
          // The case is stored as its integer value, which ReadConfig parses back through
          // Enum.TryParse.
          SetValue<string>("DT_OUTPUT_DATA_CASE", ((int)this.DT_OUTPUT_DATA_CASE).ToString());
          SetValue<string>("DT_CREATE_POINTS", DT_CREATE_POINTS ? "1" : "0");

          // If ReadConfig failed, _config is null, so this throws into the empty catch and nothing
          // is written.
          this._config.Save(ConfigurationSaveMode.Modified);
        }
        catch (Exception)
        {
        }
      }
    }

    private void ReadConfig()
    {
      try
      {
        // Passing the assembly location opens the .config file next to this DLL, not the host
        // program's file.
        _config = ConfigurationManager.OpenExeConfiguration(Assembly.GetExecutingAssembly().Location);
        if (_config != null)
        {
          DT_SYMBOL = GetString("DT_SYMBOL", symbolDefault);

          var outpuDataCase = GetString("DT_OUTPUT_DATA_CASE", OutputDataCaseDefault);
          Cases val = Cases.Mixed;
          Enum.TryParse<Cases>(outpuDataCase, out val);
          DT_OUTPUT_DATA_CASE = val;

          var isCreatePoints = GetString("DT_CREATE_POINTS", createPointsDefault);
          // Only the exact string "1" turns point creation on; any other stored value, such as
          // "true", turns it off.
          var val2 = isCreatePoints == "1" ? 1 : 0;
          DT_CREATE_POINTS = val2 == 1;
        }
      }
      catch (Exception)
      {
      }
    }
    #endregion
  }
}
