using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using AlvoMex_Convert;
using TeltaTro.ThreeD.Api;
using TeltaTro.Types;
using SelectionChangedEventArgs = System.Windows.Controls.SelectionChangedEventArgs;

namespace TeltaTro.ThreeD
{
    /// <summary>
    /// Edits an elevation source: a tile service (URL template, zoom range, tile size) or a local
    /// raster table (field, band, scale, null height and the processing that turns it into an RGB
    /// image), with its height decoder and bounds. The dialog edits a copy; OK writes it back into
    /// the source and, for a new source, adds it to the list, which is then saved.
    /// </summary>
    public partial class ElevationSourceDialog
    {
        private readonly IGartaTix _pro;
        private readonly ObservableCollectionEx<ElevationSource> _sources;
        private readonly string _cacheFolder;
        private readonly ElevationSource _source;
        private readonly ElevationSource _copy;
        private readonly bool _isNew;
        private List<KeyValuePair<string, List<string>>> _fields;

        /// <param name="pro">The host.</param>
        /// <param name="sources">The add-in's elevation sources; a new source is added to it.</param>
        /// <param name="cacheFolder">Where the RGB image of a local raster is built.</param>
        /// <param name="source">The source to edit.</param>
        /// <param name="isNew">True when the source is not yet in the list.</param>
        /// <param name="allowTypeChange">False to keep the source's kind (tiles or local image) fixed.</param>
        public ElevationSourceDialog(IGartaTix pro, ObservableCollectionEx<ElevationSource> sources, string cacheFolder,
            ElevationSource source, bool isNew, bool allowTypeChange)
        {
            _pro = pro;
            _sources = sources;
            _cacheFolder = cacheFolder;
            _source = source;
            _isNew = isNew;
            _copy = Helper.Helper.CreateDeepCopy(source);
            if (_copy.Bounds == null)
                _copy.Bounds = new Bounds();
            InitializeComponent();
            DataContext = _copy;

            var tables = new List<string>();
            try
            {
                foreach (var map in pro.Maps)
                    foreach (var layer in map.Layers)
                        if ((layer.Type == LayerType.Grid || layer.Type == LayerType.Raster || layer.Type == LayerType.Image) &&
                            !tables.Contains(layer.TableName))
                            tables.Add(layer.TableName);
            }
            catch (Exception)
            {
                // no open maps
            }
            ComboTables.ItemsSource = tables;
            if (_copy.PrimaryDatasource != null)
                ComboTables.SelectedItem = _copy.PrimaryDatasource.TableAlias;

            RadioLocalImage.IsChecked = _copy.Type == "RGBImage";
            RadioTileServer.IsChecked = _copy.Type != "RGBImage";
            RadioLocalImage.IsEnabled = RadioTileServer.IsEnabled = allowTypeChange;
            UpdateGroups();
        }

        private void UpdateGroups()
        {
            if (GroupTiles == null || GroupLocal == null)
                return;
            var local = RadioLocalImage.IsChecked == true;
            GroupTiles.Visibility = local ? Visibility.Collapsed : Visibility.Visible;
            GroupLocal.Visibility = local ? Visibility.Visible : Visibility.Collapsed;
        }

        private void SourceType_OnChanged(object sender, RoutedEventArgs e)
        {
            if (_copy == null)
                return;
            _copy.Type = RadioLocalImage.IsChecked == true ? "RGBImage" : "RGBTiles";
            _copy.Tiled = _copy.Type == "RGBTiles";
            UpdateGroups();
        }

        /// <summary>A raster table chosen: its datasource, file and the fields and bands it has.</summary>
        private void ComboTables_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (!(ComboTables.SelectedItem is string alias))
                return;
            try
            {
                var table = _pro.Catalog.Tables[alias];
                if (table == null)
                    return;
                if (_copy.PrimaryDatasource == null || _copy.PrimaryDatasource.TableAlias != alias)
                {
                    AddLayerHandler.Pro = _pro;
                    _copy.PrimaryDatasource = AddLayerHandler.AddDatasource(null, table, null);
                    _copy.Uri = System.IO.Path.GetFileName(table.FullPath);
                    _copy.Bounds = _copy.PrimaryDatasource.Bounds ?? new Bounds();
                    _copy.RasterProcessing.UsingMiRaster = true;
                    _copy.RasterProcessing.ReProject = true;
                    _copy.RasterProcessing.ClipNulls = true;
                    _copy.RasterProcessing.NeedBounds = true;
                }
                var imageFile = _pro.EvalMapBasicCommandEx("RasterTableInfo(" + alias + ",RASTER_TAB_INFO_IMAGE_NAME)");
                _fields = RasterInfoUtil.GetFields(imageFile) ?? new List<KeyValuePair<string, List<string>>>();
                ComboFields.ItemsSource = _fields.Select(f => f.Key).ToList();
                ComboFields.SelectedIndex = _fields.Count > 0 ? (int)Math.Min(_copy.Field, (uint)_fields.Count - 1) : -1;
                _copy.HasMultipleFieldsOrBands = _fields.Count > 1 || _fields.Any(f => f.Value.Count > 1);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, ThreeD.Properties.Resources.IDS_ADDIN_NAME);
            }
        }

        private void ComboFields_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var index = ComboFields.SelectedIndex;
            if (_fields == null || index < 0 || index >= _fields.Count)
                return;
            _copy.Field = (uint)index;
            ComboBands.ItemsSource = _fields[index].Value;
            ComboBands.SelectedIndex = _fields[index].Value.Count > 0 ? (int)Math.Min(_copy.Band, (uint)_fields[index].Value.Count - 1) : -1;
        }

        private void ComboBands_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (ComboBands.SelectedIndex >= 0)
                _copy.Band = (uint)ComboBands.SelectedIndex;
        }

        /// <summary>Builds the RGB image of a local raster now, into the cache folder.</summary>
        private void ButtonGenerate_OnClick(object sender, RoutedEventArgs e)
        {
            AddLayerHandler.Pro = _pro;
            if (!AddLayerHandler.GenerateElevationSourceImage(_copy, null, _pro.MainHwnd))
                MessageBox.Show(string.Format(ThreeD.Properties.Resources.ProcessRaster_ErrorGeneratingElevationImage, ThreeD.Properties.Resources.GenerateElevationImage_Button_Caption,
                    _copy.PrimaryDatasource?.TabFilePath, _cacheFolder), ThreeD.Properties.Resources.IDS_ADDIN_NAME);
        }

        private void OkButton_OnClick(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(_copy.Name))
            {
                MessageBox.Show(ThreeD.Properties.Resources.TiledElevationSourceDialog_NameValidation, ThreeD.Properties.Resources.IDS_ADDIN_NAME);
                return;
            }
            if (_sources.Any(s => s != _source && s.Name == _copy.Name))
            {
                MessageBox.Show(ThreeD.Properties.Resources.New3DWindowDialog_Error_DuplicateName, ThreeD.Properties.Resources.IDS_ADDIN_NAME);
                return;
            }
            if (_copy.Type == "RGBTiles" && string.IsNullOrWhiteSpace(_copy.Uri))
            {
                MessageBox.Show(ThreeD.Properties.Resources.New3DWindowDialog_Error_Uri, ThreeD.Properties.Resources.IDS_ADDIN_NAME);
                return;
            }
            if (_copy.Type == "RGBImage" && _copy.PrimaryDatasource == null)
            {
                MessageBox.Show(ThreeD.Properties.Resources.New3DWindowDialog_Error_Tables, ThreeD.Properties.Resources.IDS_ADDIN_NAME);
                return;
            }

            Helper.Helper.DeepApplyObject(_copy, _source);
            _source.PrimaryDatasource = _copy.PrimaryDatasource;
            // Bounds left at zero mean "none": the terrain then covers the whole world.
            var b = _copy.Bounds;
            _source.Bounds = b != null && (b.Left != b.Right || b.Top != b.Bottom) ? b : null;
            if (_isNew && !_sources.Contains(_source))
                _sources.Add(_source);
            AlvoMex_Addin.Instance?.SaveElevationSources();
            DialogResult = true;
            Close();
        }

        private void HelpButton_OnClick(object sender, RoutedEventArgs e)
        {
            AlvoMex_Addin.OpenHelp("elevationsource");
        }
    }
}
