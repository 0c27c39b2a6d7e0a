/*
 * Collects the settings for a new 3D view, or a terrain for an open view, and writes them into the
 * MapVisualizationModel the caller passes in. The constructor fills the combos from the host's
 * maps and the shared elevation-source list, and hides the view fields when only a terrain is
 * added. The source buttons edit that shared list in place. On OK, ApplyWindowSettings runs first
 * for a new view, so that ModelFile and CacheLocation are set before AddElevationSource uses them.
 * Any failed check shows a message and keeps the dialog open.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Interop;
using TeltaTro.ThreeD.Api;
using TeltaTro.Types;

namespace TeltaTro.ThreeD.Dialogs
{
    /// <summary>
    /// Creates a 3D view (name, folder, camera kind, map to take layers from) or, for an open view,
    /// adds a terrain: an elevation source and, optionally, a raster draped on it as its surface.
    /// On OK the model is filled in: caption, file, cache folders, view type and the elevation
    /// source with its processed images.
    /// </summary>
    public partial class NewWindowDialog
    {
        private readonly MapVisualizationModel _model;
        private readonly IGartaTix _pro;
        /// <summary>
        /// Source list that the terrain combo and the source buttons share; additions and removals
        /// go straight into this collection.
        /// </summary>
        private readonly ObservableCollectionEx<ElevationSource> _sources;
        /// <summary>
        /// True when creating a view, false when only a terrain is added; this picks the layout,
        /// the OK checks and the help topic.
        /// </summary>
        private readonly bool _newWindow;

        public NewWindowDialog(MapVisualizationModel model, IGartaTix pro, ObservableCollectionEx<ElevationSource> sources, bool newWindow)
        {
            _model = model;
            _pro = pro;
            // A null list is replaced by an empty one that only this dialog holds, so sources
            // added here are not seen by the caller.
            _sources = sources ?? new ObservableCollectionEx<ElevationSource>();
            _newWindow = newWindow;
            InitializeComponent();

            ComboBoxViewType.ItemsSource = Enum.GetValues(typeof(ViewType));
            ComboBoxViewType.SelectedItem = model.ViewType;
            ComboTerrainSource.ItemsSource = _sources;
            if (_sources.Count > 0)
                ComboTerrainSource.SelectedIndex = 0;

            // Only layers of type Image, Grid or Raster become surface choices, taken from every
            // map, so one combo can list layers from several maps.
            var maps = new List<MapViewModel>();
            var surfaces = new List<LayerSelectionModel>();
            foreach (var map in pro.Maps)
            {
                maps.Add(new MapViewModel { Name = map.Title, WindowId = map.WindowInfo.WindowId });
                foreach (var layer in map.Layers)
                {
                    if (layer.Type == LayerType.Image || layer.Type == LayerType.Grid || layer.Type == LayerType.Raster)
                        surfaces.Add(new LayerSelectionModel(layer));
                }
            }
            ComboBoxLayers.ItemsSource = maps;
            if (maps.Count > 0)
                ComboBoxLayers.SelectedIndex = 0;
            // "Add layers" starts checked only when at least one map exists to take layers from.
            CheckBoxAddLayers.IsChecked = maps.Count > 0;
            ComboSurfaceSource.ItemsSource = surfaces;
            if (surfaces.Count > 0)
                ComboSurfaceSource.SelectedIndex = 0;

            if (!newWindow)
            {
                // Terrain only: the view already has its name, folder and layers.
                Title = ThreeD.Properties.Resources.AddTerrainLayer_Title;
                // In terrain mode the elevation source starts checked, since adding a terrain is
                // the whole point of the dialog.
                CheckBoxSource.IsChecked = true;
                foreach (var element in new FrameworkElement[]
                         {
                             LabelName, TextBoxName, LabelLocation, TextBoxLocation, ButtonBrowse, LabelViewType,
                             ComboBoxViewType, CheckBoxAddLayers, ComboBoxLayers
                         })
                    element.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>The folder the view is saved in.</summary>
        public string Location
        {
            get => TextBoxLocation.Text;
            set => TextBoxLocation.Text = value;
        }

        /// <summary>Whether layers of the chosen map are added once the view exists.</summary>
        public bool AutoLayers { get; private set; }

        /// <summary>The map window chosen to take layers from; 0 when none.</summary>
        public int SelectedMapWindowId { get; private set; }

        private void ButtonBrowse_OnClick(object sender, RoutedEventArgs e)
        {
            try
            {
                // The chosen file only supplies its folder; an empty result, such as after
                // cancelling, leaves the typed location as it is.
                var folder = _pro.EvalMapBasicCommandEx("FileOpenDlg(\"" + Location + "\",\"\",\"WOR\",\"" + ThreeD.Properties.Resources.New3DWindowDialog_Location_Tooltip + "\")", true);
                if (!string.IsNullOrEmpty(folder))
                    Location = Path.GetDirectoryName(folder);
            }
            catch (Exception)
            {
                // keep the folder typed
            }
        }

        private void ButtonAddSource_OnClick(object sender, RoutedEventArgs e)
        {
            // A new source starts as a tiled "RGBTiles" source with the default name, and it is
            // selected only when the source dialog returns true.
            var source = new ElevationSource { Name = ThreeD.Properties.Resources.TiledElevationSource_DefaultName, Type = "RGBTiles", Tiled = true };
            var dlg = new ElevationSourceDialog(_pro, _sources, AlvoMex_Addin.ElevationSourcesCacheFolder, source, true, true);
            new WindowInteropHelper(dlg).Owner = new WindowInteropHelper(this).Handle;
            if (dlg.ShowDialog() == true)
                ComboTerrainSource.SelectedItem = source;
        }

        private void ButtonEditSource_OnClick(object sender, RoutedEventArgs e)
        {
            if (!(ComboTerrainSource.SelectedItem is ElevationSource source))
                return;
            var dlg = new ElevationSourceDialog(_pro, _sources, AlvoMex_Addin.ElevationSourcesCacheFolder, source, false, true);
            new WindowInteropHelper(dlg).Owner = new WindowInteropHelper(this).Handle;
            dlg.ShowDialog();
            // The combo is refreshed after editing so changes made to the same object, such as its
            // name, are shown.
            ComboTerrainSource.Items.Refresh();
        }

        private void ButtonRemoveSource_OnClick(object sender, RoutedEventArgs e)
        {
            if (ComboTerrainSource.SelectedItem is ElevationSource source)
            {
                _sources.Remove(source);
                // The list is saved only when an add-in instance exists; otherwise the removal
                // lasts only in memory.
                AlvoMex_Addin.Instance?.SaveElevationSources();
            }
        }

        private void OkButton_OnClick(object sender, RoutedEventArgs e)
        {
            // In terrain mode the name and folder checks are skipped, because the view already has
            // its file.
            if (_newWindow && !ApplyWindowSettings())
                return;

            if (CheckBoxSource.IsChecked == true)
            {
                if (!(ComboTerrainSource.SelectedItem is ElevationSource selected))
                {
                    MessageBox.Show(ThreeD.Properties.Resources.New3DWindowDialog_Error_Elevation, ThreeD.Properties.Resources.IDS_ADDIN_NAME);
                    return;
                }
                if (!AddElevationSource(selected))
                    return;
            }

            // AutoLayers is only ever true for a new view, whatever the hidden checkbox holds in
            // terrain mode.
            AutoLayers = _newWindow && CheckBoxAddLayers.IsChecked == true;
            // The window id is taken from the layer combo even in terrain mode, where it is the
            // first map's id; it is 0 when there are no maps.
            SelectedMapWindowId = (ComboBoxLayers.SelectedItem as MapViewModel)?.WindowId ?? 0;
            DialogResult = true;
            Close();
        }

        /// <summary>Name, file, cache folders and view type of a new view; false (with a message) if they are not usable.</summary>
        private bool ApplyWindowSettings()
        {
            var name = TextBoxName.Text?.Trim();
            if (string.IsNullOrEmpty(name))
            {
                MessageBox.Show(ThreeD.Properties.Resources.New3DWindowDialog_Error_Name, ThreeD.Properties.Resources.IDS_ADDIN_NAME);
                return false;
            }
            // The name becomes a file name, so a name such as "a/b" is rejected here and never
            // reaches Path.Combine.
            if (name.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
            {
                MessageBox.Show(ThreeD.Properties.Resources.New3DWindowDialog_Error2_Name, ThreeD.Properties.Resources.IDS_ADDIN_NAME);
                return false;
            }

            try
            {
                // An existing folder passes, while an empty or malformed location throws, which is
                // reported as a bad location.
                Directory.CreateDirectory(Location);
            }
            catch (Exception)
            {
                MessageBox.Show(ThreeD.Properties.Resources.New3DWindowDialog_Error_Location, ThreeD.Properties.Resources.IDS_ADDIN_NAME);
                return false;
            }

            // For example, name "Hills" in folder "Views" gives "Views\Hills.json" and the cache
            // folder "Views\_3Dcache"; an existing file of that name counts as a duplicate view.
            var file = Path.Combine(Location, name + ".json");
            if (File.Exists(file))
            {
                MessageBox.Show(ThreeD.Properties.Resources.New3DWindowDialog_Error_DuplicateName, ThreeD.Properties.Resources.IDS_ADDIN_NAME);
                return false;
            }

            _model.Caption = name;
            _model.ModelFile = file;
            _model.CacheLocation = Path.Combine(Location, "_3Dcache");
            _model.ElevationCacheLocation = AlvoMex_Addin.ElevationSourcesCacheFolder;
            // An existing default view is kept, and one is only created when missing.
            if (_model.DefaultView == null)
                _model.DefaultView = new ViewState();
            // The pattern match means a missing selection leaves the model's current view type
            // unchanged.
            if (ComboBoxViewType.SelectedItem is ViewType viewType)
                _model.ViewType = viewType;
            return true;
        }

        /// <summary>
        /// Adds a copy of the chosen source to the view, builds its elevation image, and with a
        /// surface chosen, drapes that raster on it.
        /// </summary>
        private bool AddElevationSource(ElevationSource selected)
        {
            // The new Id goes on the object returned by CreateDeepCopy, so the entry in the shared
            // list keeps its own Id.
            var source = Helper.Helper.CreateDeepCopy(selected);
            source.Id = Guid.NewGuid().ToString();
            if (_model.HasLayerName(source.Name))
            {
                MessageBox.Show(ThreeD.Properties.Resources.New3DWindowDialog_Error_DuplicateName, ThreeD.Properties.Resources.IDS_ADDIN_NAME);
                return false;
            }
            // In terrain mode the model may lack an elevation cache folder, so the add-in's folder
            // is used.
            if (string.IsNullOrEmpty(_model.ElevationCacheLocation))
                _model.ElevationCacheLocation = AlvoMex_Addin.ElevationSourcesCacheFolder;

            // "RGBImage" sources get their elevation image built now, and "RGBTiles" sources must
            // have a Uri; sources of any other type pass without either check.
            if (source.Type == "RGBImage" && !AddLayerHandler.GenerateElevationSourceImage(source, null, _pro.MainHwnd))
            {
                MessageBox.Show(ThreeD.Properties.Resources.Addin_ErrorCreatingTerrain, ThreeD.Properties.Resources.IDS_ADDIN_NAME);
                return false;
            }
            if (source.Type == "RGBTiles" && string.IsNullOrWhiteSpace(source.Uri))
            {
                MessageBox.Show(ThreeD.Properties.Resources.New3DWindowDialog_Error_Uri, ThreeD.Properties.Resources.IDS_ADDIN_NAME);
                return false;
            }

            if (CheckBoxSurface.IsChecked == true)
            {
                if (!(ComboSurfaceSource.SelectedItem is LayerSelectionModel surface))
                {
                    MessageBox.Show(ThreeD.Properties.Resources.New3DWindowDialog_Error_Surface, ThreeD.Properties.Resources.IDS_ADDIN_NAME);
                    return false;
                }
                // The map is found by the layer object itself rather than by name, and it is null
                // if no map holds that layer any longer.
                var map = _pro.Maps.FirstOrDefault(m => m.Layers.Any(l => ReferenceEquals(l, surface.Layer)));
                // In terrain mode, a model without a cache folder gets "_3Dcache" next to its
                // model file, or in the location box when there is no model file.
                if (string.IsNullOrEmpty(_model.CacheLocation))
                    _model.CacheLocation = Path.Combine(Path.GetDirectoryName(_model.ModelFile) ?? Location ?? string.Empty, "_3Dcache");
                AddLayerHandler.AddBitmapLayer(_model, source, map, surface.Layer, _model.CacheLocation, _pro.MainHwnd);
                // ShowTexture records whether a raster was draped, so it is true only when
                // AddBitmapLayer ran.
                source.ShowTexture = true;
            }
            else
            {
                source.ShowTexture = false;
            }

            // Every failing check returns before this point, so a failed OK never adds a source to
            // the model.
            _model.ElevationSources.Add(source);
            return true;
        }

        private void HelpButton_OnClick(object sender, RoutedEventArgs e)
        {
            // The help topic follows the mode: "newwindow" when creating a view, "addterrain"
            // otherwise.
            AlvoMex_Addin.OpenHelp(_newWindow ? "newwindow" : "addterrain");
        }
    }
}
