/*
 * Exposes a map visualization model to WPF bindings. Assigning a model wraps each of its 2D
 * layers, 3D layers and elevation sources in a LayerViewModel, then folds each layer's grouped
 * properties into expander entries. It also subscribes one handler to change events on the model
 * and on each layer's parts, and that handler raises a change named "Apply" while AutoApply is on.
 * The view model also holds panel state: the selected tab, expansion, and the apply, refresh and
 * transition flags. Two template selectors pick a data template for a layer or for one property by
 * matching the start of its lowercased type string, checked in a fixed order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Text;
using System.IO;
using System.Linq;
using System.Windows;
using TeltaTro.ThreeD.Api;
using TeltaTro.ThreeD.Properties;
using System.Runtime.CompilerServices;
using System.Globalization;
using Path = System.IO.Path;
using TeltaTro.Types;

namespace TeltaTro.ThreeD
{
  public partial class MapVisualizationViewModel : CrossAppDomainObject, INotifyPropertyChanged
    {
        #region Fields
        /// <summary>
        /// Backing field for Model; null until the constructor assigns it, and the Model setter
        /// uses a non-null value here to know which old subscriptions to remove.
        /// </summary>
        private MapVisualizationModel _model;

        private int _selectedTabIndex;
        /// <summary>
        /// The panel starts expanded; the setters of IsExpanded and the other flags below raise a
        /// change only when the value really differs.
        /// </summary>
        private bool _expanded = true;
        /// <summary>
        /// Filled once in the constructor with the name of every installed system font family and
        /// never rebuilt afterwards.
        /// </summary>
        private List<string> _labelFonts  = new List<string>();
        private bool _autoApply = false;
        /// <summary>
        /// Starts true while AutoApply and ViewTransition start false.
        /// </summary>
        private bool _refreshData = true;
        private bool _viewTransition = false;

        /// <summary>
        /// Enum value lists for combo boxes, built once in the constructor; each holds the boxed
        /// values of its enum in the order Enum.GetValues returns them.
        /// </summary>
        public IEnumerable<Enum> ViewTypes { get; }
        public IEnumerable<Enum> LabelAnchorTypes { get; }
        public IEnumerable<Enum> LabelAlignmentBaseLine { get; }
        public IEnumerable<Enum> LabelWordBreakTypes { get; }
        #endregion


        #region Constructors
        /// <summary>
        /// The enum lists are built first, then the model is assigned, which wraps its layers and
        /// subscribes to their events. Font names are loaded last, so they load even when the Model
        /// setter fails, because that setter catches and shows its own exceptions.
        /// </summary>
        public MapVisualizationViewModel(MapVisualizationModel modelIn)
        {
            try
            {
                ViewTypes = Enum.GetValues(typeof(ViewType)).Cast<Enum>();
                LabelAnchorTypes = Enum.GetValues(typeof(LabelProperties.Anchor)).Cast<Enum>();
                LabelAlignmentBaseLine = Enum.GetValues(typeof(LabelProperties.AlignmentBaseLine)).Cast<Enum>();
                LabelWordBreakTypes = Enum.GetValues(typeof(LabelProperties.WordBreak)).Cast<Enum>();
                Model = modelIn;
                foreach (System.Drawing.FontFamily family in System.Drawing.FontFamily.Families)
                {
                    _labelFonts.Add(family.Name);//defaults to system fonts
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resources.IDS_ADDIN_NAME);
            }
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// The three collections are rebuilt from the model each time Model is set; they hold new
        /// LayerViewModel wrappers, not the model's own layer objects.
        /// </summary>
        public ObservableCollectionEx<LayerViewModel> Layers2D { get; set; } = new ObservableCollectionEx<LayerViewModel>();
        public ObservableCollectionEx<LayerViewModel> Layers3D { get; set; } = new ObservableCollectionEx<LayerViewModel>();
        public ObservableCollectionEx<LayerViewModel> ElevationSources { get; set; } = new ObservableCollectionEx<LayerViewModel>();

        public List<string> LabelFonts
        {
            get
            {
                return _labelFonts;
            }
        }
        public bool AllowEditing
        {
            get
            {
                // Passes through the static flag on AlvoMex_Addin, so every view model reports the
                // same value, and no change notification is raised for it here.
                return AlvoMex_Addin.AllowEditing;
            }
        }
        public string CurrentCulture
        {
            get
            {
                // Two-letter ISO code of the thread's current culture, for example "en" or "de",
                // read fresh on each get.
                return System.Globalization.CultureInfo.CurrentCulture.TwoLetterISOLanguageName;
            }
        }
        public int SelectedTabIndex
        {
            get { return _selectedTabIndex; }
            set
            {
                if (value == _selectedTabIndex) return;
                _selectedTabIndex = value;
                OnPropertyChanged();
            }
        }
        public bool IsExpanded
        {
            get { return _expanded; }
            set
            {
                if (value == _expanded) return;
                _expanded = value;
                OnPropertyChanged();
            }
        }
        public string ViewKeysInfo
        {
            // Picks the keyboard help text for the model's current view type; a view type not
            // listed here gives null. No change is raised for this property when the view type
            // changes.
            get
            {
                switch (Model.ViewType)
                {
                    case ViewType.Map:
                        return Resources.LayerControl_MapView_Keyboard_ToolTip;
                    case ViewType.Globe:
                        return Resources.LayerControl_GlobeView_Keyboard_ToolTip;
                    case ViewType.FirstPerson:
                        return Resources.LayerControl_FirstPersonView_Keyboard_ToolTip;
                    case ViewType.Orthographic:
                        return Resources.LayerControl_OrthographicView_Keyboard_ToolTip;
                }
                return null;
            }
        }
        public string ViewMouseInfo
        {
            // Same lookup as ViewKeysInfo, but for the mouse help text.
            get
            {
                switch (Model.ViewType)
                {
                    case ViewType.Map:
                        return Resources.LayerControl_MapView_Mouse_ToolTip;
                    case ViewType.Globe:
                        return Resources.LayerControl_GlobeView_Mouse_ToolTip;
                    case ViewType.FirstPerson:
                        return Resources.LayerControl_FirstPersonView_Mouse_ToolTip;
                    case ViewType.Orthographic:
                        return Resources.LayerControl_OrthographicView_Mouse_ToolTip;
                }
                return null;
            }
        }

        public bool MapHasTerrain
        {
            get
            {
                // True as soon as the model lists at least one elevation source; it reads the
                // model's list, not the ElevationSources wrapper collection.
                return Model.ElevationSources.Count > 0;
            }
        }

        /// <summary>
        /// Swapping the model first detaches the handler from every object of the old model, so its
        /// later edits can no longer raise "Apply". It then attaches the handler to the new model,
        /// rebuilds all three wrapper collections, and finally organizes property groups, which
        /// needs the wrappers to exist.
        /// </summary>
        public MapVisualizationModel Model { 
            get { return _model; } 
        set {
                try
                {
                    // Nothing to detach on the first assignment from the constructor. Themes are
                    // detached for 2D and 3D layers and surface raster processing for elevation
                    // sources, matching what is attached below.
                    if (_model != null)
                    {
                        _model.PropertyChanged -= AnyPropertyChanged;
                        foreach (var layer in _model.Layers2D)
                        {
                            layer.PropertyChanged -= AnyPropertyChanged;
                            layer.Height.PropertyChanged -= AnyPropertyChanged;
                            layer.Style.PropertyChanged -= AnyPropertyChanged;
                            layer.LabelProperties.PropertyChanged -= AnyPropertyChanged;
                            if (layer.LabelProperties.LabelFont != null) layer.LabelProperties.LabelFont.PropertyChanged -= AnyPropertyChanged;
                            layer.Properties.ItemPropertyChanged -= AnyPropertyChanged;
                            if (layer.RasterProcessing != null)
                                layer.RasterProcessing.PropertyChanged -= AnyPropertyChanged;
                            if (layer.Style.Themes != null)
                                foreach (var theme in layer.Style.Themes)
                                    theme.PropertyChanged -= AnyPropertyChanged;
                        }
                        foreach (var layer in _model.Layers3D)
                        {
                            layer.PropertyChanged -= AnyPropertyChanged;
                            layer.Height.PropertyChanged -= AnyPropertyChanged;
                            layer.Style.PropertyChanged -= AnyPropertyChanged;
                            layer.LabelProperties.PropertyChanged -= AnyPropertyChanged;
                            if (layer.LabelProperties.LabelFont != null) layer.LabelProperties.LabelFont.PropertyChanged -= AnyPropertyChanged;
                            layer.Properties.ItemPropertyChanged -= AnyPropertyChanged;
                            if (layer.RasterProcessing != null)
                                layer.RasterProcessing.PropertyChanged -= AnyPropertyChanged;
                            if (layer.Style.Themes != null)
                                foreach (var theme in layer.Style.Themes)
                                    theme.PropertyChanged -= AnyPropertyChanged;
                        }
                        foreach (var layer in _model.ElevationSources)
                        {
                            layer.PropertyChanged -= AnyPropertyChanged;
                            layer.Height.PropertyChanged -= AnyPropertyChanged;
                            layer.Style.PropertyChanged -= AnyPropertyChanged;
                            layer.LabelProperties.PropertyChanged -= AnyPropertyChanged;
                            if (layer.LabelProperties.LabelFont != null) layer.LabelProperties.LabelFont.PropertyChanged -= AnyPropertyChanged;
                            layer.Properties.ItemPropertyChanged -= AnyPropertyChanged;
                            if (layer.RasterProcessing != null)
                                layer.RasterProcessing.PropertyChanged -= AnyPropertyChanged;
                            if (layer.SurfaceRasterProcessing != null)
                                layer.SurfaceRasterProcessing.PropertyChanged -= AnyPropertyChanged;
                        }
                    }
                    // A null value is stored here and the next line then throws a
                    // NullReferenceException, which the catch below shows in a message box; the
                    // wrapper collections keep their old items in that case.
                    _model = value;
                    _model.PropertyChanged += AnyPropertyChanged;
                    // WatchModel is a method of this partial class whose code lies outside this
                    // file.
                    WatchModel();
                    // Cleared before refilling, so repeated assignments never leave wrappers of an
                    // earlier model behind.
                    Layers2D.Clear();
                    foreach (var layer in _model.Layers2D)
                    {
                        LayerViewModel layerViewModel = new LayerViewModel(layer);
                        // Parent links each wrapper back to this view model.
                        layerViewModel.Parent = this;
                        Layers2D.Add(layerViewModel);
                        layer.PropertyChanged += AnyPropertyChanged;
                        layer.Height.PropertyChanged += AnyPropertyChanged;
                        layer.Style.PropertyChanged += AnyPropertyChanged;
                        // Raster processing and the font object may be absent, so they are checked
                        // for null before subscribing; the style's theme list is checked the same
                        // way before each theme is subscribed.
                        if (layer.RasterProcessing != null)
                            layer.RasterProcessing.PropertyChanged += AnyPropertyChanged;
                        if (layer.Style.Themes != null)
                            foreach (var theme in layer.Style.Themes)
                                theme.PropertyChanged += AnyPropertyChanged;
                        layer.LabelProperties.PropertyChanged += AnyPropertyChanged;
                        if (layer.LabelProperties.LabelFont != null) layer.LabelProperties.LabelFont.PropertyChanged += AnyPropertyChanged;
                        layer.Properties.ItemPropertyChanged += AnyPropertyChanged;
                    }
                    Layers3D.Clear();
                    foreach (var layer in _model.Layers3D)
                    {
                        var layerViewModel = new LayerViewModel(layer);
                        layerViewModel.Parent = this;
                        Layers3D.Add(layerViewModel);
                        layer.PropertyChanged += AnyPropertyChanged;
                        layer.Height.PropertyChanged += AnyPropertyChanged;
                        layer.Style.PropertyChanged += AnyPropertyChanged;
                        layer.LabelProperties.PropertyChanged += AnyPropertyChanged;
                        if (layer.LabelProperties.LabelFont != null) layer.LabelProperties.LabelFont.PropertyChanged += AnyPropertyChanged;
                        layer.Properties.ItemPropertyChanged += AnyPropertyChanged;
                        if (layer.RasterProcessing != null)
                            layer.RasterProcessing.PropertyChanged += AnyPropertyChanged;
                        if (layer.Style.Themes != null)
                            foreach (var theme in layer.Style.Themes)
                                theme.PropertyChanged += AnyPropertyChanged;
                    }
                    ElevationSources.Clear();
                    // Elevation sources get the same subscriptions as the layer lists, plus
                    // surface raster processing in place of themes.
                    foreach (var layer in _model.ElevationSources)
                    {
                        var layerViewModel = new LayerViewModel(layer);
                        layerViewModel.Parent = this;
                        ElevationSources.Add(layerViewModel);
                        layer.PropertyChanged += AnyPropertyChanged;
                        layer.Height.PropertyChanged += AnyPropertyChanged;
                        layer.Style.PropertyChanged += AnyPropertyChanged;
                        layer.LabelProperties.PropertyChanged += AnyPropertyChanged;
                        if (layer.LabelProperties.LabelFont != null) layer.LabelProperties.LabelFont.PropertyChanged += AnyPropertyChanged;
                        layer.Properties.ItemPropertyChanged += AnyPropertyChanged;
                        if (layer.RasterProcessing != null)
                            layer.RasterProcessing.PropertyChanged += AnyPropertyChanged;
                        if (layer.SurfaceRasterProcessing != null)
                            layer.SurfaceRasterProcessing.PropertyChanged += AnyPropertyChanged;
                    }
                    // Runs after all three collections are filled, because it rewrites the
                    // Properties of each LayerViewModel just created.
                    OrganizeGroups(this);
                }
                catch (Exception ex)
                {
                    // Failures anywhere in the swap, including subscription on a half-built model,
                    // are reported here rather than thrown to the binding engine.
                    MessageBox.Show(ex.Message, Resources.IDS_ADDIN_NAME);
                }
            }
        }

        /// <summary>
        /// When true, any change reported by the model or its layers is forwarded as an "Apply"
        /// notification through AnyPropertyChanged.
        /// </summary>
        public bool AutoApply
        {
            get { return _autoApply; }
            set
            {
                if (value == _autoApply) return;
                _autoApply = value;
                OnPropertyChanged();
            }
        }
        public bool RefreshData
        {
            get { return _refreshData; }
            set
            {
                if (value == _refreshData) return;
                _refreshData = value;
                OnPropertyChanged();
            }
        }
        public bool ViewTransition
        {
            get { return _viewTransition; }
            set
            {
                if (value == _viewTransition) return;
                _viewTransition = value;
                OnPropertyChanged();
            }
        }
        public string Location
        {
            get
            {
                // Folder that contains the model file, for example C:\Maps\city.xml gives C:\Maps.
                return Path.GetDirectoryName(Model.ModelFile);
            }
        }
        public string RelativeCacheLocation
        {
            get
            {
                // Cache folder expressed relative to Location, so it can be shown or stored
                // independent of where the model folder lives.
                return PathUtil.GetRelativePath(Model.CacheLocation, Location);
            }
        }
        #endregion

        /// <summary>
        /// Shared handler for every subscription made in the Model setter. It ignores the sender
        /// and the property name and only raises a change named "Apply", and only while AutoApply
        /// is true, so with AutoApply off all model edits are silent here.
        /// </summary>
        internal void AnyPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (AutoApply) OnPropertyChanged("Apply");
        }
        #region Property Notifications

        public event PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // With no argument, CallerMemberName fills in the calling property's name, for example
            // "SelectedTabIndex" from that setter.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion

        #region Property Utility
        /// <summary>
        /// Applies the grouping step to every wrapper in the 2D, 3D and elevation collections, in
        /// that order.
        /// </summary>
        public static void OrganizeGroups(MapVisualizationViewModel model)
        {
            foreach(var layer in model.Layers2D)
            {
                OrganizeGroups(layer);
            }
            foreach (var layer in model.Layers3D)
            {
                OrganizeGroups(layer);
            }
            foreach (var layer in model.ElevationSources)
            {
                OrganizeGroups(layer);
            }

        }

        /// <summary>
        /// Replaces a layer's flat property list with one where every named group becomes a single
        /// expander entry placed where the group's first member stood. For example, A (no group), B
        /// ("Style"), C ("Labels"), D ("Style") becomes A, an expanded "Style" expander holding B
        /// and D, then a collapsed "Labels" expander holding C.
        /// </summary>
        private static void OrganizeGroups(LayerViewModel l)
        {
            ObservableCollectionEx<PropertyViewModel> newProps = new ObservableCollectionEx<PropertyViewModel>();//new empty list
            Dictionary<string, PropertyViewModel> newGroups = new Dictionary<string, PropertyViewModel>();
            foreach(var p in l.Properties)
            {
                // A null or empty group keeps the property at top level in its original order.
                if(string.IsNullOrEmpty(p.Group))
                {
                    newProps.Add(p);
                }
                else
                {
                    // Later members of an existing group join its expander and have their group
                    // name cleared, so the name appears only on the expander's Prompt.
                    if (newGroups.ContainsKey(p.Group))
                    {
                        newGroups[p.Group].Properties.Add(p);
                        p.Group = "";
                    }
                    else
                    {
                        // The expander takes the group name as its prompt and the type "Expander",
                        // which PropertyTypeTemplateSelector maps to ExpanderTemplate.
                        PropertyViewModel group = new PropertyViewModel() { Prompt = p.Group, Type = "Expander" };
                        newGroups[p.Group] = group;
                        // Tested before the group name is cleared on the next lines; only a group
                        // named exactly "Style" starts open.
                        if (p.Group == "Style") //Assume this is always the style block
                            group.IsExpanded = true;
                        p.Group = "";
                        group.Properties.Add(p);
                        newProps.Add(group);
                    }
                }
            }
            // Assigns a new collection rather than editing the old one in place, so bindings to
            // Properties see a fresh list.
            l.Properties = newProps;
        }
        #endregion
    }

    /// <summary>
    /// Chooses how a layer row is drawn from its layer model's type string, checked
    /// case-insensitively by lowercasing.
    /// </summary>
    public class LayerViewModelTemplateSelector : System.Windows.Controls.DataTemplateSelector
    {
        public System.Windows.DataTemplate GeoJsonTemplate { get; set; }
        public System.Windows.DataTemplate TileTemplate { get; set; }
        public System.Windows.DataTemplate BitmapTemplate { get; set; }
        public System.Windows.DataTemplate TerrainTemplate { get; set; }
        public System.Windows.DataTemplate GenericTemplate { get; set; }
        public System.Windows.DataTemplate MaskTemplate { get; set; }
        public System.Windows.DataTemplate SceneGraphTemplate { get; set; }
        public System.Windows.DataTemplate ColumnTemplate { get; set; }
        public override System.Windows.DataTemplate SelectTemplate(object item,
          System.Windows.DependencyObject container)
        {
            // A null item goes to the base class's default choice.
            if (item == null) return base.SelectTemplate(null, container);
            string type = "generic";
            // An item that is not a LayerViewModel keeps "generic", which matches no prefix and
            // ends at GenericTemplate.
            if (item is LayerViewModel lvm)
            {
                // A missing layer model or type string leaves type null, which also ends at
                // GenericTemplate.
                type = lvm.LayerModel?.ThreeDLayerType?.ToLower();
                // Mask layers get MaskTemplate whatever their type string says, since this check
                // runs before any prefix test.
                if (lvm.LayerModel != null && lvm.LayerModel.IsMask) return MaskTemplate;
            }
            // Prefix matches, so for example "GeoJSON-Points" lowercases to "geojson-points" and
            // picks GeoJsonTemplate; a type no prefix fits gets GenericTemplate.
            if (type != null && type.StartsWith("geojson")) return GeoJsonTemplate;
            if (type != null && type.StartsWith("scenegraph")) return SceneGraphTemplate;
            if (type != null && type.StartsWith("bitmap")) return BitmapTemplate;
            if (type != null && type.StartsWith("column")) return ColumnTemplate;
            if (type !=null && type.StartsWith("terrain")) return TerrainTemplate;
            return GenericTemplate;
        }
    }

    /// <summary>
    /// Chooses the editor template for one layer property from its lowercased type string; the
    /// tests run top to bottom and the first matching prefix wins.
    /// </summary>
    public class PropertyTypeTemplateSelector : System.Windows.Controls.DataTemplateSelector
    {
        public System.Windows.DataTemplate TableTemplate { get; set; }
        public System.Windows.DataTemplate FileTemplate { get; set; }
        public System.Windows.DataTemplate FileSaveTemplate { get; set; }
        public System.Windows.DataTemplate FolderSelectTemplate { get; set; }
        public System.Windows.DataTemplate CoordSysTemplate { get; set; }
        public System.Windows.DataTemplate BrushTemplate { get; set; }
        public System.Windows.DataTemplate SymbolTemplate { get; set; }
        public System.Windows.DataTemplate PenTemplate { get; set; }
        public System.Windows.DataTemplate FontTemplate { get; set; }
        public System.Windows.DataTemplate ColumnTemplate { get; set; }
        public System.Windows.DataTemplate ComboTemplate { get; set; }
        public System.Windows.DataTemplate LayerTemplate { get; set; }
        public System.Windows.DataTemplate ValueTemplate { get; set; }
        public System.Windows.DataTemplate ReadOnlyTemplate { get; set; }
        public System.Windows.DataTemplate ValuesTemplate { get; set; }
        public System.Windows.DataTemplate LargeIntTemplate { get; set; }
        public System.Windows.DataTemplate SmallIntTemplate { get; set; }
        public System.Windows.DataTemplate IntegerTemplate { get; set; }
        public System.Windows.DataTemplate FloatTemplate { get; set; }
        public System.Windows.DataTemplate DateTemplate { get; set; }
        public System.Windows.DataTemplate DateTimeTemplate { get; set; }
        public System.Windows.DataTemplate LogicalTemplate { get; set; }
        public System.Windows.DataTemplate ColorTemplate { get; set; }
        public System.Windows.DataTemplate WindowTemplate { get; set; }
        public System.Windows.DataTemplate ExpanderTemplate { get; set; }
        public System.Windows.DataTemplate GroupTemplate { get; set; }
        public System.Windows.DataTemplate ListBoxTemplate { get; set; }
        public System.Windows.DataTemplate PanelTemplate { get; set; }
        public System.Windows.DataTemplate RadioTemplate { get; set; }
        public System.Windows.DataTemplate PasswordTemplate { get; set; }
        public System.Windows.DataTemplate PercentageTemplate { get; set; }
        public System.Windows.DataTemplate JavaScriptExpressionTemplate { get; set; }
        public override System.Windows.DataTemplate SelectTemplate(object item,
          System.Windows.DependencyObject container)
        {
            if (item == null) return base.SelectTemplate(null, container);
            // An item that is not a PropertyViewModel keeps "string", which matches no prefix and
            // falls through to ValueTemplate.
            string type = "string";
            bool choices = false;
            var element = item as PropertyViewModel;
            if (element != null)
            {
                type = element.Type?.ToLower();
                // A property with no Type falls back to its layer property's OutputType, and to
                // "string" when that is also missing.
                if (type == null)// old format LayerProperty.OutputType
                {
                    type = element.LayerProperty.OutputType != null ? element.LayerProperty.OutputType.ToLower() : "string";
                }
                // A non-empty Choices list matters only when no type prefix above it matches.
                choices = element.Choices != null && element.Choices.Count > 0;
            }
            if (type.StartsWith("table")) return TableTemplate;
            if (type.StartsWith("readonly")) return ReadOnlyTemplate;

            if (type.StartsWith("column")) return ColumnTemplate;
            if (type.StartsWith("layer")) return LayerTemplate;
            // "filesave" must be tested before "file", because every "filesave..." string also
            // starts with "file".
            if (type.StartsWith("filesave")) return FileSaveTemplate;
            if (type.StartsWith("file")) return FileTemplate;

            // Likewise "datetime" must come before "date", or "datetime" would get DateTemplate.
            if (type.StartsWith("datetime")) return DateTimeTemplate;
            if (type.StartsWith("date")) return DateTemplate;
            if (type.StartsWith("smallint")) return SmallIntTemplate;
            if (type.StartsWith("integer")) return IntegerTemplate;
            if (type.StartsWith("largeint")) return LargeIntTemplate;
            // Both "logical" and "bool" spellings, for example "boolean", pick the same
            // checkbox-style template.
            if (type.StartsWith("logical") || type.StartsWith("bool")) return LogicalTemplate;

            if (type.StartsWith("float")) return FloatTemplate;
            if (type.StartsWith("coordsys")) return CoordSysTemplate;
            if (type.StartsWith("brush")) return BrushTemplate;
            if (type.StartsWith("symbol")) return SymbolTemplate;
            if (type.StartsWith("pen")) return PenTemplate;
            if (type.StartsWith("font")) return FontTemplate;
            if (type.StartsWith("color")) return ColorTemplate;
            if (type.StartsWith("window")) return WindowTemplate;
            if (type.StartsWith("expander")) return ExpanderTemplate;
            // "group" and "expander" are separate types: the group template is the one that cannot
            // be collapsed.
            if (type.StartsWith("group")) return GroupTemplate; //uncollapsable expander
            if (type.StartsWith("folder")) return FolderSelectTemplate;
            if (type.StartsWith("panel")) return PanelTemplate;
            if (type.StartsWith("radio")) return RadioTemplate;
            if (type.StartsWith("password")) return PasswordTemplate;
            if (type.StartsWith("percent")) return PercentageTemplate;
            // Choices are checked only after all named types, so for example a "string" property
            // with choices gets ValuesTemplate, while a "float" property with choices still gets
            // FloatTemplate. A "javascriptexpression" property with choices also gets
            // ValuesTemplate, since that test comes next.
            if (choices) return ValuesTemplate;
            if (type.StartsWith("javascriptexpression")) return JavaScriptExpressionTemplate;
            // Anything left, such as plain "string", gets the default value editor.
            return ValueTemplate;
        }
    }
}
