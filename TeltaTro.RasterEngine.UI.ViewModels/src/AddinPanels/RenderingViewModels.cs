// The view models of the Raster tab's rendering menus (colour table, colour stretch, band mapping, display mode,
// display quality, hillshade, display templates) that the 020 add-in's AddInRibbon builds. The settings chosen for a
// raster are kept per raster file in the user's render settings (RenderSettingsStore).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Input;
using System.Xml.Linq;
using TeltaTro.RasterEngine.IO;
using TeltaTro.RasterEngine.UI.Helpers;
using TeltaTro.RasterEngine.UI.ViewModels.Rendering;

namespace TeltaTro.RasterEngine.UI.ViewModels.Rendering
{
    /// <summary>How a raster is drawn; the values are the display-mode buttons' command parameters.</summary>
    public enum RenderStyleType
    {
        PseudoColor = 0,
        RgbColor = 1,
        Classified = 2
    }

    /// <summary>What a saved render setting changed.</summary>
    public enum ColorChangeType
    {
        ColorTable,
        ColorStretch,
        DisplayMode,
        BandMapping,
        UnderviewInterpolation,
        HillShade
    }

    /// <summary>The menu a colour setting is applied from.</summary>
    public enum ColorChangeOptions
    {
        MainMenu,
        ColorTable,
        Dynamic
    }

    /// <summary>How cells are resampled when the raster is drawn (display quality); 0 leaves it to the engine.</summary>
    public enum UnderviewInterpolation
    {
        None = 0,
        Nearest = 1,
        Bilinear = 2,
        CubicLocal = 3,
        CubicGlobal = 4
    }

    /// <summary>A colour table: its name and its colours from the lowest to the highest value.</summary>
    public class ColorTableItem
    {
        public ColorTableItem(string displayName, params string[] colors)
        {
            DisplayName = displayName;
            Colors = colors;
        }

        public string DisplayName { get; private set; }

        public string[] Colors { get; private set; }

        public override string ToString()
        {
            return DisplayName;
        }
    }

    /// <summary>
    /// The colour tables the colour menu offers: those in the add-in's ColorTables folder (*.txt: one colour a line,
    /// #RRGGBB), and the built-in ones.
    /// </summary>
    public static class ColorTableLookup
    {
        private static readonly List<ColorTableItem> _colorTables = new List<ColorTableItem>();

        public static IList<ColorTableItem> ColorTables
        {
            get
            {
                if (_colorTables.Count == 0)
                    Load(null);
                return _colorTables;
            }
        }

        /// <summary>Reads the colour tables of <paramref name="folder"/> (none when it is null or missing) after the built-in ones.</summary>
        public static void Load(string folder)
        {
            _colorTables.Clear();
            _colorTables.Add(new ColorTableItem("Grey", "#000000", "#FFFFFF"));
            _colorTables.Add(new ColorTableItem("Elevation", "#006400", "#F0E68C", "#8B4513", "#FFFFFF"));
            _colorTables.Add(new ColorTableItem("Rainbow", "#0000FF", "#00FFFF", "#00FF00", "#FFFF00", "#FF0000"));
            if (string.IsNullOrEmpty(folder) || !Directory.Exists(folder))
                return;
            foreach (var file in Directory.GetFiles(folder, "*.txt").OrderBy(f => f, StringComparer.OrdinalIgnoreCase))
            {
                var colors = File.ReadAllLines(file).Select(l => l.Trim()).Where(l => l.StartsWith("#") && l.Length == 7).ToArray();
                if (colors.Length >= 2)
                    _colorTables.Add(new ColorTableItem(Path.GetFileNameWithoutExtension(file), colors));
            }
        }
    }

    /// <summary>
    /// The render settings chosen per raster file, kept in RenderSettings.xml in the user's application data.
    /// </summary>
    public static class RenderSettingsStore
    {
        public static string SettingsFile { get; set; } = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "TeltaTro", "Raster", "RenderSettings.xml");

        /// <summary>The settings saved for <paramref name="rasterFile"/> (name and value).</summary>
        public static IDictionary<string, string> Load(string rasterFile)
        {
            var result = new Dictionary<string, string>();
            var raster = Document().Root.Elements("Raster").FirstOrDefault(e => string.Equals((string)e.Attribute("File"), rasterFile, StringComparison.OrdinalIgnoreCase));
            if (raster != null)
                foreach (var setting in raster.Elements("Setting"))
                    result[(string)setting.Attribute("Name")] = (string)setting.Attribute("Value");
            return result;
        }

        /// <summary>Saves <paramref name="settings"/> for <paramref name="rasterFile"/> (replacing those saved before).</summary>
        public static void Save(string rasterFile, IDictionary<string, string> settings)
        {
            var document = Document();
            document.Root.Elements("Raster").Where(e => string.Equals((string)e.Attribute("File"), rasterFile, StringComparison.OrdinalIgnoreCase)).Remove();
            document.Root.Add(new XElement("Raster", new XAttribute("File", rasterFile),
                settings.Select(s => new XElement("Setting", new XAttribute("Name", s.Key), new XAttribute("Value", s.Value ?? string.Empty)))));
            Directory.CreateDirectory(Path.GetDirectoryName(SettingsFile));
            document.Save(SettingsFile);
        }

        private static XDocument Document()
        {
            return File.Exists(SettingsFile) ? XDocument.Load(SettingsFile) : new XDocument(new XElement("RenderSettings"));
        }
    }

    /// <summary>The red, green and blue bands of an RGB display.</summary>
    public class RgbBandMappingVm : BaseVm
    {
        private RasterBandViewModel _redBandInfo;
        private RasterBandViewModel _greenBandInfo;
        private RasterBandViewModel _blueBandInfo;

        public RgbBandMappingVm()
        {
            BandItemSource = new ObservableCollection<RasterBandViewModel>();
        }

        public ObservableCollection<RasterBandViewModel> BandItemSource { get; private set; }

        public RasterBandViewModel RedBandInfo
        {
            get { return _redBandInfo; }
            set { SetField(ref _redBandInfo, value, "RedBandInfo"); }
        }

        public RasterBandViewModel GreenBandInfo
        {
            get { return _greenBandInfo; }
            set { SetField(ref _greenBandInfo, value, "GreenBandInfo"); }
        }

        public RasterBandViewModel BlueBandInfo
        {
            get { return _blueBandInfo; }
            set { SetField(ref _blueBandInfo, value, "BlueBandInfo"); }
        }

        /// <summary>Offers <paramref name="bands"/> and maps the first three to red, green and blue.</summary>
        public void SetBands(IEnumerable<RasterBandViewModel> bands)
        {
            BandItemSource.Clear();
            foreach (var band in bands ?? Enumerable.Empty<RasterBandViewModel>())
                BandItemSource.Add(band);
            RedBandInfo = BandItemSource.ElementAtOrDefault(0);
            GreenBandInfo = BandItemSource.ElementAtOrDefault(1) ?? RedBandInfo;
            BlueBandInfo = BandItemSource.ElementAtOrDefault(2) ?? GreenBandInfo;
        }
    }
}

namespace TeltaTro.RasterEngine.UI.ViewModels
{
    /// <summary>
    /// The colour settings of the active raster as the Raster tab's rendering menus show them: field, bands,
    /// display mode, colour table, stretch and display quality. Changing one saves it for the raster.
    /// </summary>
    public class ColorViewModel : BaseVm
    {
        private string _activeFileName;
        private bool _isRasterHandlerUsed;
        private bool _isRenderAlgorithmFile;
        private List<RasterFieldInfo> _fieldItemSource;
        private RasterFieldInfo _selectedFieldInfo;
        private List<RasterBandViewModel> _bandItemSource;
        private RasterBandViewModel _selectedPseudoBandInfo;
        private RenderStyleType _selectedRenderStyleType;
        private ColorTableItem _activeColorTable;
        private int _selectedUnderviewMethod;
        private int _selectedUnderviewInterpolationMethod = 100;
        private double _stretchMinimumPercent;
        private double _stretchMaximumPercent = 100;
        private bool _isLoading;

        /// <param name="advancedColorOptionsCommand">Opens the advanced colour options of the active raster</param>
        public ColorViewModel(ICommand advancedColorOptionsCommand)
        {
            AdvancedColorOptionsCommand = advancedColorOptionsCommand;
            RgbBandMappingVm = new RgbBandMappingVm();
            FieldMappingCommand = new DelegateCommand(p => SelectField(Convert.ToInt32(p, CultureInfo.InvariantCulture)));
            PseudoBandMappingCommand = new DelegateCommand(p => SelectedPseudoBandInfo = BandItemSource == null ? null : BandItemSource.ElementAtOrDefault(Convert.ToInt32(p, CultureInfo.InvariantCulture)));
            DisplayModeCommand = new DelegateCommand(p => SelectedRenderStyleType = (RenderStyleType)Convert.ToInt32(p, CultureInfo.InvariantCulture));
            UnderviewInterpolationCommand = new DelegateCommand(p =>
            {
                var value = Convert.ToInt32(p, CultureInfo.InvariantCulture);
                // Display-quality methods are below 100; the smoothness options (100 and up) share the command.
                if (value >= 100)
                    SelectedUnderviewInterpolationMethod = value;
                else
                    SelectedUnderviewMethod = value;
            });
            ApplyColorTableCommand = new DelegateCommand(p =>
            {
                ActiveColorTable = p as ColorTableItem ?? ColorTables.ElementAtOrDefault(Convert.ToInt32(p, CultureInfo.InvariantCulture));
                SaveRenderSettings(ColorChangeType.ColorTable);
            });
            ApplyStretchCommand = new DelegateCommand(p => SaveRenderSettings(ColorChangeType.ColorStretch));
            HelpCommand = new DelegateCommand(p => HelpInvoker?.Invoke(HelpTopic.X20053_Raster_Rendering));
        }

        public Action<HelpTopic> HelpInvoker { get; set; }

        public ICommand AdvancedColorOptionsCommand { get; private set; }

        public ICommand FieldMappingCommand { get; private set; }

        public ICommand PseudoBandMappingCommand { get; private set; }

        public ICommand DisplayModeCommand { get; private set; }

        public ICommand UnderviewInterpolationCommand { get; private set; }

        public ICommand ApplyColorTableCommand { get; private set; }

        public ICommand ApplyStretchCommand { get; private set; }

        public ICommand HelpCommand { get; private set; }

        public RgbBandMappingVm RgbBandMappingVm { get; private set; }

        public IList<ColorTableItem> ColorTables
        {
            get { return ColorTableLookup.ColorTables; }
        }

        /// <summary>The raster the settings are for (null when no raster is active).</summary>
        public string ActiveFileName
        {
            get { return _activeFileName; }
            private set { SetField(ref _activeFileName, value, "ActiveFileName"); }
        }

        public bool IsRasterHandlerUsed
        {
            get { return _isRasterHandlerUsed; }
            private set { SetField(ref _isRasterHandlerUsed, value, "IsRasterHandlerUsed"); }
        }

        /// <summary>True for a raster drawn by a render algorithm file, whose colours the menus do not set.</summary>
        public bool IsRenderAlgorithmFile
        {
            get { return _isRenderAlgorithmFile; }
            private set { SetField(ref _isRenderAlgorithmFile, value, "IsRenderAlgorithmFile"); }
        }

        public List<RasterFieldInfo> FieldItemSource
        {
            get { return _fieldItemSource; }
            private set { _fieldItemSource = value; NotifyPropertyChanged("FieldItemSource"); }
        }

        public RasterFieldInfo SelectedFieldInfo
        {
            get { return _selectedFieldInfo; }
            set { SetField(ref _selectedFieldInfo, value, "SelectedFieldInfo"); }
        }

        public List<RasterBandViewModel> BandItemSource
        {
            get { return _bandItemSource; }
            private set { _bandItemSource = value; NotifyPropertyChanged("BandItemSource"); }
        }

        public RasterBandViewModel SelectedPseudoBandInfo
        {
            get { return _selectedPseudoBandInfo; }
            set { SetField(ref _selectedPseudoBandInfo, value, "SelectedPseudoBandInfo"); }
        }

        [DisplayName("Ribbon_ColorMenu_DisplayMode")]
        public RenderStyleType SelectedRenderStyleType
        {
            get { return _selectedRenderStyleType; }
            set { _selectedRenderStyleType = value; NotifyPropertyChanged("SelectedRenderStyleType"); }
        }

        public ColorTableItem ActiveColorTable
        {
            get { return _activeColorTable; }
            set { SetField(ref _activeColorTable, value, "ActiveColorTable"); }
        }

        /// <summary>The display-quality method (an UnderviewInterpolation value).</summary>
        public int SelectedUnderviewMethod
        {
            get { return _selectedUnderviewMethod; }
            set
            {
                if (SetField(ref _selectedUnderviewMethod, value, "SelectedUnderviewMethod"))
                    SaveRenderSettings(ColorChangeType.UnderviewInterpolation);
            }
        }

        /// <summary>The map smoothness option (100: none, 101: low, 102: high).</summary>
        public int SelectedUnderviewInterpolationMethod
        {
            get { return _selectedUnderviewInterpolationMethod; }
            set
            {
                _selectedUnderviewInterpolationMethod = value;
                NotifyPropertyChanged("SelectedUnderviewInterpolationMethod");
                SaveRenderSettings(ColorChangeType.UnderviewInterpolation);
            }
        }

        /// <summary>Percentage of the value range below which cells take the first colour.</summary>
        [DisplayName("Min %")]
        public double StretchMinimumPercent
        {
            get { return _stretchMinimumPercent; }
            set { SetField(ref _stretchMinimumPercent, Math.Max(0, Math.Min(value, 100)), "StretchMinimumPercent"); }
        }

        /// <summary>Percentage of the value range above which cells take the last colour.</summary>
        [DisplayName("Max %")]
        public double StretchMaximumPercent
        {
            get { return _stretchMaximumPercent; }
            set { SetField(ref _stretchMaximumPercent, Math.Max(0, Math.Min(value, 100)), "StretchMaximumPercent"); }
        }

        /// <summary>The smoothness option a newly active raster starts with (none), or the one saved for it.</summary>
        public int SetDefaultUnderviewInterpolationMethod()
        {
            string saved;
            int value;
            if (ActiveFileName != null && RenderSettingsStore.Load(ActiveFileName).TryGetValue("Smoothness", out saved) && int.TryParse(saved, out value))
                return value;
            return 100;
        }

        /// <summary>
        /// A colour setting applies to a raster drawn by the raster handler; the colour table and the stretch not to
        /// a raster without a lookup table.
        /// </summary>
        public static bool CanApplyColorSetting(string activeFileName, ColorChangeOptions option, bool isRasterHandlerUsed, bool isNoLUTRaster)
        {
            if (string.IsNullOrEmpty(activeFileName) || !isRasterHandlerUsed)
                return false;
            return option == ColorChangeOptions.MainMenu || !isNoLUTRaster;
        }

        /// <summary>
        /// Loads the fields of <paramref name="fileName"/> and the settings saved for it (null: no active raster).
        /// </summary>
        public void SetActiveRenderSettings(string fileName, bool isRasterHandlerUsed)
        {
            _isLoading = true;
            try
            {
                ActiveFileName = string.IsNullOrEmpty(fileName) ? null : fileName;
                IsRasterHandlerUsed = isRasterHandlerUsed;
                IsRenderAlgorithmFile = ActiveFileName != null && string.Equals(Path.GetExtension(ActiveFileName), ".ghx", StringComparison.OrdinalIgnoreCase);
                if (ActiveFileName == null)
                {
                    SelectedFieldInfo = null;
                    SelectedPseudoBandInfo = null;
                    BandItemSource = null;
                    FieldItemSource = null;
                    return;
                }

                var saved = RenderSettingsStore.Load(ActiveFileName);
                string value;
                ActiveColorTable = saved.TryGetValue("ColorTable", out value) ? ColorTables.FirstOrDefault(t => t.DisplayName == value) ?? ColorTables[0] : ColorTables[0];
                int number;
                _selectedRenderStyleType = saved.TryGetValue("DisplayMode", out value) && int.TryParse(value, out number) ? (RenderStyleType)number : RenderStyleType.PseudoColor;
                _selectedUnderviewMethod = saved.TryGetValue("DisplayQuality", out value) && int.TryParse(value, out number) ? number : 0;
                double percent;
                StretchMinimumPercent = saved.TryGetValue("StretchMinimum", out value) && double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out percent) ? percent : 0;
                StretchMaximumPercent = saved.TryGetValue("StretchMaximum", out value) && double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out percent) ? percent : 100;

                var info = RasterInfo.Read(ActiveFileName);
                FieldItemSource = info.FieldInfo.ToList();
                var fieldIndex = saved.TryGetValue("Field", out value) && int.TryParse(value, out number) && number < FieldItemSource.Count ? number : 0;
                SelectField(fieldIndex);
                if (saved.TryGetValue("Band", out value) && int.TryParse(value, out number) && BandItemSource != null)
                    SelectedPseudoBandInfo = BandItemSource.ElementAtOrDefault(number) ?? SelectedPseudoBandInfo;
                NotifyPropertyChanged("SelectedRenderStyleType");
                NotifyPropertyChanged("SelectedUnderviewMethod");
            }
            finally
            {
                _isLoading = false;
            }
        }

        /// <summary>Forgets the active raster (all tables were closed).</summary>
        public void ResetColourSettings()
        {
            SetActiveRenderSettings(null, false);
        }

        /// <summary>Saves the active raster's settings (not while they are being loaded).</summary>
        public void SaveRenderSettings(ColorChangeType changeType)
        {
            if (_isLoading || ActiveFileName == null)
                return;
            var settings = RenderSettingsStore.Load(ActiveFileName);
            settings["Field"] = FieldItemSource == null || SelectedFieldInfo == null ? "0" : FieldItemSource.IndexOf(SelectedFieldInfo).ToString(CultureInfo.InvariantCulture);
            settings["Band"] = BandItemSource == null || SelectedPseudoBandInfo == null ? "0" : BandItemSource.IndexOf(SelectedPseudoBandInfo).ToString(CultureInfo.InvariantCulture);
            settings["DisplayMode"] = ((int)SelectedRenderStyleType).ToString(CultureInfo.InvariantCulture);
            settings["RgbBands"] = string.Join(",", new[] { RgbBandMappingVm.RedBandInfo, RgbBandMappingVm.GreenBandInfo, RgbBandMappingVm.BlueBandInfo }.Select(b => b == null ? "-1" : b.BandIndex.ToString(CultureInfo.InvariantCulture)));
            settings["ColorTable"] = ActiveColorTable == null ? string.Empty : ActiveColorTable.DisplayName;
            settings["StretchMinimum"] = StretchMinimumPercent.ToString("R", CultureInfo.InvariantCulture);
            settings["StretchMaximum"] = StretchMaximumPercent.ToString("R", CultureInfo.InvariantCulture);
            settings["DisplayQuality"] = SelectedUnderviewMethod.ToString(CultureInfo.InvariantCulture);
            settings["Smoothness"] = SelectedUnderviewInterpolationMethod.ToString(CultureInfo.InvariantCulture);
            settings["LastChange"] = changeType.ToString();
            RenderSettingsStore.Save(ActiveFileName, settings);
        }

        private void SelectField(int index)
        {
            if (FieldItemSource == null || index < 0 || index >= FieldItemSource.Count)
                return;
            var field = FieldItemSource[index];
            var fieldVm = new RasterFieldViewModel(null, index, field);
            SelectedFieldInfo = field;
            BandItemSource = fieldVm.BandList.ToList();
            RgbBandMappingVm.SetBands(BandItemSource);
            SelectedPseudoBandInfo = BandItemSource.FirstOrDefault();
            SaveRenderSettings(ColorChangeType.BandMapping);
        }
    }
}

namespace TeltaTro.RasterEngine.UI.ViewModels.Styles
{
    /// <summary>
    /// The hillshade of the active raster: sun azimuth and altitude and the shading strength, applied to the
    /// raster's layer in the front map window.
    /// </summary>
    public class HillShadeMenuVm : BaseVm
    {
        private bool _isHillShadeOn;
        private double _azimuth = 315;
        private double _altitude = 45;
        private double _zFactor = 1;

        /// <param name="advancedHillShadeCommand">Opens the advanced hillshade options of the active raster</param>
        public HillShadeMenuVm(ICommand advancedHillShadeCommand)
        {
            AdvancedHillShadeCommand = advancedHillShadeCommand;
            ApplyCommand = new DelegateCommand(p => Apply());
            HelpCommand = new DelegateCommand(p => HelpInvoker?.Invoke(HelpTopic.X20053_Raster_Rendering));
        }

        public Func<string> ActiveFileNameExtractor { get; set; }

        public Action<string> ExecuteMapBasicCommand { get; set; }

        public Action<HelpTopic> HelpInvoker { get; set; }

        public ICommand AdvancedHillShadeCommand { get; private set; }

        public ICommand ApplyCommand { get; private set; }

        public ICommand HelpCommand { get; private set; }

        [DisplayName("DisplayPreferences_EnableSunShade")]
        public bool IsHillShadeOn
        {
            get { return _isHillShadeOn; }
            set { SetField(ref _isHillShadeOn, value, "IsHillShadeOn"); }
        }

        [DisplayName("DisplayPreferences_SunAngle")]
        public double Azimuth
        {
            get { return _azimuth; }
            set { SetField(ref _azimuth, ((value % 360) + 360) % 360, "Azimuth"); }
        }

        [DisplayName("DisplayPreferences_SunElevation")]
        public double Altitude
        {
            get { return _altitude; }
            set { SetField(ref _altitude, Math.Max(0, Math.Min(value, 90)), "Altitude"); }
        }

        [DisplayName("ZFactor")]
        public double ZFactor
        {
            get { return _zFactor; }
            set { SetField(ref _zFactor, value, "ZFactor"); }
        }

        /// <summary>The statement that sets the hillshade of <paramref name="fileName"/>'s layer in the front map window.</summary>
        public string BuildHillShadeStatement(string fileName)
        {
            var alias = Path.GetFileNameWithoutExtension(fileName);
            if (!IsHillShadeOn)
                return string.Format(CultureInfo.InvariantCulture, "Set Map Window FrontWindow() Layer \"{0}\" Relief Off", alias);
            return string.Format(CultureInfo.InvariantCulture, "Set Map Window FrontWindow() Layer \"{0}\" Relief On Azimuth {1} Altitude {2} ZFactor {3}", alias, Azimuth, Altitude, ZFactor);
        }

        /// <summary>Applies the hillshade to the active raster (nothing when no raster is active).</summary>
        public void Apply()
        {
            var fileName = ActiveFileNameExtractor == null ? null : ActiveFileNameExtractor();
            if (string.IsNullOrEmpty(fileName) || ExecuteMapBasicCommand == null)
                return;
            ExecuteMapBasicCommand(BuildHillShadeStatement(fileName));
            var settings = RenderSettingsStore.Load(fileName);
            settings["HillShade"] = string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3}", IsHillShadeOn, Azimuth, Altitude, ZFactor);
            RenderSettingsStore.Save(fileName, settings);
        }
    }

    /// <summary>
    /// Display templates: the active raster's render settings saved to a template file, and a template applied
    /// to the active raster.
    /// </summary>
    public class DisplaySettingsViewModel : BaseVm
    {
        /// <param name="loadTemplateCommand">Loads a display template for the active raster</param>
        public DisplaySettingsViewModel(ICommand loadTemplateCommand)
        {
            LoadTemplateCommand = loadTemplateCommand;
            SaveTemplateCommand = new DelegateCommand(p => SaveTemplate(p as string));
        }

        public Func<string> ActiveFileNameExtractor { get; set; }

        public Action<string> ExecuteMapBasicCommand { get; set; }

        public ICommand LoadTemplateCommand { get; private set; }

        public ICommand SaveTemplateCommand { get; private set; }

        /// <summary>Writes the active raster's render settings to <paramref name="templateFile"/>.</summary>
        public bool SaveTemplate(string templateFile)
        {
            var fileName = ActiveFileNameExtractor == null ? null : ActiveFileNameExtractor();
            if (string.IsNullOrEmpty(fileName) || string.IsNullOrEmpty(templateFile))
                return false;
            new XDocument(new XElement("DisplayTemplate",
                RenderSettingsStore.Load(fileName).Select(s => new XElement("Setting", new XAttribute("Name", s.Key), new XAttribute("Value", s.Value ?? string.Empty))))).Save(templateFile);
            return true;
        }

        /// <summary>Gives the active raster the settings of <paramref name="templateFile"/> and redraws its window.</summary>
        public bool ApplyTemplate(string templateFile)
        {
            var fileName = ActiveFileNameExtractor == null ? null : ActiveFileNameExtractor();
            if (string.IsNullOrEmpty(fileName) || string.IsNullOrEmpty(templateFile) || !File.Exists(templateFile))
                return false;
            var settings = XDocument.Load(templateFile).Root.Elements("Setting").ToDictionary(e => (string)e.Attribute("Name"), e => (string)e.Attribute("Value"));
            RenderSettingsStore.Save(fileName, settings);
            ExecuteMapBasicCommand?.Invoke("Update Window FrontWindow()");
            return true;
        }
    }
}
