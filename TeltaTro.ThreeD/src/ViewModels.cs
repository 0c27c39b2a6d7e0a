using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using TeltaTro.ThreeD.Api;
using TeltaTro.Types;
using TeltaTro.Types.Data;

namespace TeltaTro.ThreeD
{
    /// <summary>
    /// One layer (or elevation source) in the layer panel: the model, its property editors and
    /// the rename state.
    /// </summary>
    public class LayerViewModel : INotifyPropertyChanged
    {
        private ObservableCollectionEx<PropertyViewModel> _properties = new ObservableCollectionEx<PropertyViewModel>();
        private bool _isEditingName;

        public LayerViewModel(LayerModel layerModel)
        {
            LayerModel = layerModel;
            RefreshProperties();
        }

        public LayerModel LayerModel { get; }

        public MapVisualizationViewModel Parent { get; set; }

        /// <summary>The layer's name before a rename started; put back if the new name is blank.</summary>
        public string NameBackup { get; set; }

        public bool IsEditingName
        {
            get => _isEditingName;
            set
            {
                if (value == _isEditingName) return;
                _isEditingName = value;
                OnPropertyChanged();
            }
        }

        /// <summary>The label placements offered in the layer panel (LabelProperties.Placement).</summary>
        public IEnumerable<Enum> LabelPlacements { get; } = Enum.GetValues(typeof(LabelProperties.LabelPosition)).Cast<Enum>().ToList();

        /// <summary>The line width units offered in the layer panel: the choices of the layers' lineWidthUnits property.</summary>
        public List<string> LineWidthUnits { get; } = new List<string> { "meters", "common", "pixels" };

        /// <summary>The point types offered in the layer panel (LayerStyle.PointType).</summary>
        public IEnumerable<string> PointTypes => LayerStyle.PointTypes;

        /// <summary>The height modes offered in the layer panel (Height.HeightMode).</summary>
        public IEnumerable<string> HeightModes => Height.HeightModes;

        /// <summary>The file name of the layer's scenegraph shape.</summary>
        public string ShapeName => Path.GetFileName(LayerModel?.Style?.SymbolShape ?? string.Empty);

        public ObservableCollectionEx<PropertyViewModel> Properties
        {
            get => _properties;
            set
            {
                if (Equals(value, _properties)) return;
                _properties = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Rebuilds the editors from the layer's properties; hidden ones get none. Grouping is done
        /// afterwards by MapVisualizationViewModel.OrganizeGroups.
        /// </summary>
        public void RefreshProperties()
        {
            var list = new ObservableCollectionEx<PropertyViewModel>();
            if (LayerModel?.Properties != null)
            {
                foreach (var p in LayerModel.Properties)
                {
                    if (!p.Hidden)
                        list.Add(new PropertyViewModel(p));
                }
            }
            Properties = list;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    /// <summary>
    /// The editor of one layer property. Value reads and writes the property's text; Type (the
    /// input type) picks the editor template.
    /// </summary>
    public class PropertyViewModel : INotifyPropertyChanged, IDataErrorInfo
    {
        private string _prompt;
        private string _type;
        private string _group;
        private bool _isExpanded;
        private object _value;

        public PropertyViewModel()
        {
        }

        public PropertyViewModel(LayerProperty layerProperty)
        {
            LayerProperty = layerProperty;
            _prompt = layerProperty.Prompt;
            _type = layerProperty.InputType;
            _group = layerProperty.Group;
            foreach (var p in layerProperty.Properties)
            {
                if (!p.Hidden)
                    Properties.Add(new PropertyViewModel(p));
            }
        }

        public LayerProperty LayerProperty { get; }

        public string Key => LayerProperty?.Key;

        /// <summary>The label shown beside the editor: the prompt, or the key when there is none.</summary>
        public string Name => string.IsNullOrEmpty(Prompt) ? Key : Prompt;

        public string Prompt
        {
            get => _prompt;
            set
            {
                if (value == _prompt) return;
                _prompt = value;
                OnPropertyChanged();
                OnPropertyChanged(nameof(Name));
            }
        }

        /// <summary>The input type ("float", "logical", "list", "brush"...); null for old properties that only have an output type.</summary>
        public string Type
        {
            get => _type;
            set
            {
                if (value == _type) return;
                _type = value;
                OnPropertyChanged();
                OnPropertyChanged(nameof(ControlType));
            }
        }

        public string Group
        {
            get => _group;
            set
            {
                if (value == _group) return;
                _group = value;
                OnPropertyChanged();
            }
        }

        public bool IsExpanded
        {
            get => _isExpanded;
            set
            {
                if (value == _isExpanded) return;
                _isExpanded = value;
                OnPropertyChanged();
            }
        }

        public string HelpText => LayerProperty?.HelpText;

        public List<string> Choices => LayerProperty?.Choices;

        public List<string> Items => Choices;

        /// <summary>Sub-properties; for an expander, the grouped properties.</summary>
        public ObservableCollectionEx<PropertyViewModel> Properties { get; } = new ObservableCollectionEx<PropertyViewModel>();

        /// <summary>Control properties set by name on the editor when it loads.</summary>
        public Dictionary<string, string> XamlProperties { get; } = new Dictionary<string, string>();

        /// <summary>The kind of editor the layer panel's property template shows.</summary>
        public string ControlType
        {
            get
            {
                var type = (Type ?? LayerProperty?.OutputType ?? "string").ToLower();
                if (type.StartsWith("expander")) return "Expander";
                if (type.StartsWith("group")) return "GroupBox";
                if (type.StartsWith("logical") || type.StartsWith("bool")) return "CheckBox";
                if (type.StartsWith("brush")) return "Brush";
                if (type.StartsWith("pen")) return "Pen";
                if (type.StartsWith("symbol")) return "Symbol";
                if (type.StartsWith("font")) return "Font";
                if (type.StartsWith("coordsys")) return "CoordSys";
                if (type.StartsWith("file")) return "File";
                if (type.StartsWith("javascriptexpression")) return "Expression";
                if (Choices != null && Choices.Count > 0) return "ComboBox";
                if (type.StartsWith("smallint") || type.StartsWith("integer") || type.StartsWith("largeint") ||
                    type.StartsWith("float") || type.StartsWith("number")) return "Number";
                return "TextBox";
            }
        }

        /// <summary>The property's value; a view model with no property (an expander) keeps its own.</summary>
        public object Value
        {
            get => LayerProperty != null ? LayerProperty.Value : _value;
            set
            {
                var text = value?.ToString();
                if (LayerProperty != null)
                {
                    if (text == LayerProperty.Value) return;
                    LayerProperty.Value = text;
                }
                else
                {
                    if (Equals(value, _value)) return;
                    _value = value;
                }
                OnPropertyChanged();
            }
        }

        public string Error => this[nameof(Value)];

        /// <summary>Numeric editors refuse text that is not a number of their type.</summary>
        public string this[string columnName]
        {
            get
            {
                if (columnName != nameof(Value) || Value == null)
                    return null;
                var type = (Type ?? string.Empty).ToLower();
                var text = Value.ToString();
                if ((type.StartsWith("smallint") || type.StartsWith("integer") || type.StartsWith("largeint")) &&
                    !long.TryParse(text, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out _))
                    return TeltaTro.ThreeD.Properties.Resources.Integer_Validation;
                if (type.StartsWith("float") &&
                    !double.TryParse(text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out _))
                    return TeltaTro.ThreeD.Properties.Resources.Float_Validation;
                return null;
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    /// <summary>A map window offered in the Add Layers dialog.</summary>
    public class MapViewModel
    {
        public string Name { get; set; }

        public int WindowId { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }

    /// <summary>One map layer offered in the Add Layers dialog.</summary>
    public class LayerSelectionModel : INotifyPropertyChanged
    {
        private bool _isSelected;

        public LayerSelectionModel(ILayer layer)
        {
            Layer = layer;
        }

        public ILayer Layer { get; }

        public string Name => string.IsNullOrEmpty(Layer?.FriendlyName) ? Layer?.TableName : Layer.FriendlyName;

        public bool IsSelected
        {
            get => _isSelected;
            set
            {
                if (value == _isSelected) return;
                _isSelected = value;
                OnPropertyChanged();
            }
        }

        public override string ToString()
        {
            return Name;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    /// <summary>
    /// The Add Layers dialog: the open maps, the filter choices and the layers of the chosen map
    /// that pass them.
    /// </summary>
    public class LayerSelectionDialogViewModel : INotifyPropertyChanged
    {
        private int _selectedMapIndex;

        public IGartaTix Pro { get; set; }

        public MapVisualizationModel Model { get; set; }

        public bool PointLayers { get; set; } = true;
        public bool LineLayers { get; set; } = true;
        public bool RegionLayers { get; set; } = true;
        public bool OtherLayers { get; set; } = true;
        public bool VectorLayers { get; set; } = true;
        public bool RasterLayers { get; set; } = true;
        public bool TileLayers { get; set; } = true;
        public bool TwoDLayers { get; set; }
        public bool ThreeDLayers { get; set; }
        public bool TwoDAndThreeDLayers { get; set; } = true;

        public ObservableCollection<MapViewModel> Maps { get; } = new ObservableCollection<MapViewModel>();

        public int SelectedMapIndex
        {
            get => _selectedMapIndex;
            set
            {
                if (value == _selectedMapIndex) return;
                _selectedMapIndex = value;
                OnPropertyChanged();
            }
        }

        /// <summary>The layers of the chosen map that pass the filters.</summary>
        public ObservableCollection<LayerSelectionModel> LayersList { get; } = new ObservableCollection<LayerSelectionModel>();

        /// <summary>The dialog's list binding.</summary>
        public ObservableCollection<LayerSelectionModel> Layers => LayersList;

        /// <summary>Every layer of the chosen map, themes included (themes are added with their base layer).</summary>
        public List<ILayer> MapLayers { get; } = new List<ILayer>();

        /// <summary>
        /// Fills the lists from the map in the given window. Theme layers and layers already in the
        /// model are not offered; the filters decide the rest.
        /// </summary>
        public void PopulateLayersFromMap(int windowId)
        {
            LayersList.Clear();
            MapLayers.Clear();
            var map = Pro?.Maps.GetMapByWindowId(windowId);
            if (map == null)
                return;

            foreach (var layer in map.Layers)
            {
                MapLayers.Add(layer);
                if (layer.Type == LayerType.Theme || layer.Type == LayerType.ThematicMap || layer.Type == LayerType.Cosmetic)
                    continue;
                if (!PassesFilter(layer))
                    continue;
                LayersList.Add(new LayerSelectionModel(layer));
            }
        }

        private bool PassesFilter(ILayer layer)
        {
            if (layer.Type == LayerType.TileServer)
                return TileLayers;
            if (layer.Type == LayerType.Image || layer.Type == LayerType.Raster || layer.Type == LayerType.Grid)
                return RasterLayers;
            if (!VectorLayers)
                return false;

            var table = Pro.Catalog.Tables[layer.TableName];
            if (table == null)
                return OtherLayers;

            if (!TwoDAndThreeDLayers)
            {
                if (TwoDLayers && table.SupportsMZ)
                    return false;
                if (ThreeDLayers && !table.SupportsMZ)
                    return false;
            }

            switch (table.DominantObjectType)
            {
                case DominantObjectType.Point:
                    return PointLayers;
                case DominantObjectType.Line:
                    return LineLayers;
                case DominantObjectType.Area:
                    return RegionLayers;
                default:
                    return OtherLayers;
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    /// <summary>
    /// The map settings of the layer panel: the camera of the view (Model.DefaultView), the view
    /// type and the selection options, under the names the panel binds. Camera changes the page
    /// reports are passed on to the panel.
    /// </summary>
    public partial class MapVisualizationViewModel
    {
        private MapVisualizationModel _watchedModel;
        private ViewState _watchedView;

        public double Longitude
        {
            get => Model.DefaultView.longitude;
            set => Model.DefaultView.longitude = value;
        }

        public double Latitude
        {
            get => Model.DefaultView.latitude;
            set => Model.DefaultView.latitude = value;
        }

        public double Pitch
        {
            get => Model.DefaultView.pitch;
            set => Model.DefaultView.pitch = value;
        }

        public double Bearing
        {
            get => Model.DefaultView.bearing;
            set => Model.DefaultView.bearing = value;
        }

        public double Zoom
        {
            get => Model.DefaultView.zoom;
            set => Model.DefaultView.zoom = value;
        }

        public int MinZoom
        {
            get => Model.DefaultView.minZoom;
            set => Model.DefaultView.minZoom = value;
        }

        public int MaxZoom
        {
            get => Model.DefaultView.maxZoom;
            set => Model.DefaultView.maxZoom = value;
        }

        public int MinPitch
        {
            get => Model.DefaultView.minPitch;
            set => Model.DefaultView.minPitch = value;
        }

        public int MaxPitch
        {
            get => Model.DefaultView.maxPitch;
            set => Model.DefaultView.maxPitch = value;
        }

        /// <summary>Length of the camera flight in milliseconds; empty for 'auto' (Model.DefaultView.transitionDuration).</summary>
        public int? TransitionDuration
        {
            get => Model.DefaultView.transitionDuration;
            set => Model.DefaultView.transitionDuration = value;
        }

        /// <summary>The view types offered (ViewTypes).</summary>
        public IEnumerable<Enum> Views => ViewTypes;

        /// <summary>The view type of the page (Model.ViewType).</summary>
        public Enum View
        {
            get => Model.ViewType;
            set
            {
                if (value is ViewType viewType)
                    Model.ViewType = viewType;
            }
        }

        /// <summary>Whether a click in the page selects the object in its table (Model.SelectObjectInBaseTable).</summary>
        public bool SelectObjects
        {
            get => Model.SelectObjectInBaseTable;
            set => Model.SelectObjectInBaseTable = value;
        }

        /// <summary>Whether the selected object is then found in the map (Model.FindSelection).</summary>
        public bool FindSelection
        {
            get => Model.FindSelection;
            set => Model.FindSelection = value;
        }

        /// <summary>Follows the model and its camera so the panel shows what the page reports.</summary>
        private void WatchModel()
        {
            if (_watchedModel != null)
                _watchedModel.PropertyChanged -= WatchedModelChanged;
            _watchedModel = _model;
            if (_watchedModel != null)
                _watchedModel.PropertyChanged += WatchedModelChanged;
            WatchView();
            OnPropertyChanged(string.Empty);
        }

        private void WatchView()
        {
            if (_watchedView != null)
                _watchedView.PropertyChanged -= WatchedViewChanged;
            _watchedView = _model?.DefaultView;
            if (_watchedView != null)
                _watchedView.PropertyChanged += WatchedViewChanged;
        }

        private void WatchedModelChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(MapVisualizationModel.DefaultView):
                    WatchView();
                    foreach (var name in new[] { nameof(Longitude), nameof(Latitude), nameof(Pitch), nameof(Bearing),
                                 nameof(Zoom), nameof(MinZoom), nameof(MaxZoom), nameof(MinPitch), nameof(MaxPitch), nameof(TransitionDuration) })
                        OnPropertyChanged(name);
                    break;
                case nameof(MapVisualizationModel.ViewType):
                    OnPropertyChanged(nameof(View));
                    break;
                case nameof(MapVisualizationModel.SelectObjectInBaseTable):
                    OnPropertyChanged(nameof(SelectObjects));
                    break;
                case nameof(MapVisualizationModel.FindSelection):
                    OnPropertyChanged(nameof(FindSelection));
                    break;
            }
        }

        private void WatchedViewChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(ViewState.longitude): OnPropertyChanged(nameof(Longitude)); break;
                case nameof(ViewState.latitude): OnPropertyChanged(nameof(Latitude)); break;
                case nameof(ViewState.pitch): OnPropertyChanged(nameof(Pitch)); break;
                case nameof(ViewState.bearing): OnPropertyChanged(nameof(Bearing)); break;
                case nameof(ViewState.zoom): OnPropertyChanged(nameof(Zoom)); break;
                case nameof(ViewState.minZoom): OnPropertyChanged(nameof(MinZoom)); break;
                case nameof(ViewState.maxZoom): OnPropertyChanged(nameof(MaxZoom)); break;
                case nameof(ViewState.minPitch): OnPropertyChanged(nameof(MinPitch)); break;
                case nameof(ViewState.maxPitch): OnPropertyChanged(nameof(MaxPitch)); break;
                case nameof(ViewState.transitionDuration): OnPropertyChanged(nameof(TransitionDuration)); break;
            }
        }
    }
}
