/*
 * Turns layers of a host map into layer models for a 3D map visualization model. UpdateLayerModel
 * shows a layer-selection dialog and then routes each chosen layer by kind. Vector display layers
 * are exported to GeoJSON in the model's cache and given styles, heights, labels and themes. Image
 * layers go through a multi-step raster pipeline that ends in PNG images or tiles. Tile-server
 * layers become URL-template tile layers, read from an XML file beside the table. Every static
 * helper talks to the host through the shared Pro field and its MapBasic command methods, and the
 * raster and elevation conversions skip work when cached outputs are newer than their sources.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using TeltaTro.AddIns.Common;
using TeltaTro.ThreeD.Api;
using TeltaTro.ThreeD.Dialogs;
using TeltaTro.Types;
using TeltaTro.Types.Data;
using AlvoMex_Convert;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Xml;
using TeltaTro.ThreeD.Properties;
using Newtonsoft.Json;
using LayerModel = TeltaTro.ThreeD.Api.LayerModel;
using ThemeStyle = TeltaTro.ThreeD.Api.ThemeStyle;
using Column = TeltaTro.ThreeD.Api.Column;
using Size = System.Drawing.Size;

namespace TeltaTro.ThreeD
{

	/// <summary>
	/// Handler the host calls to add layers. The instance carries only a name and a dialog title;
	/// the conversion helpers are static and share the static fields below.
	/// </summary>
	public class AddLayerHandler : I3DMapAddLayerHandler
	{
		/// <summary>
		/// Host interface shared by all static helpers. It is assigned on each UpdateLayerModel
		/// call and read by every method that runs MapBasic commands or looks up tables, so calling
		/// a helper before it is set fails.
		/// </summary>
		internal static IGartaTix Pro;

		/// <summary>
		/// Filter choices of the selection dialog, kept in static fields so that the next dialog
		/// opens with the choices made last time, across all handler instances. The 2D-only and
		/// 3D-only flags start off; the other flags start on.
		/// </summary>
		private static bool _twoDLayers = false;
		private static bool _threeDLayers = false;

		/// <summary>
		/// Used as the title of the selection dialog in UpdateLayerModel.
		/// </summary>
		public string Name { get; set; }
		public string ThreeDLayerType { get; set; }
		public string DataExt { get; set; } = ".geojson";

		public List<string> LayerTypes = new List<string>();
		public List<string> ObjectTypes = new List<string>();
		public List<string> ColumnTypes = new List<string>();
		public List<string> ThreeDTypes = new List<string>();

		private static bool _pointLayers = true;
		private static bool _lineLayers = true;
		private static bool _regionLayers = true;
		private static bool _otherLayers = true;
		private static bool _vectorLayers = true;
		private static bool _rasterLayers = true;
		private static bool _tileLayers = true;
		private static bool _twoDAndThreeDLayers = true;

		public AddLayerHandler(string handlerName)
		{
			HandlerName = handlerName;
		}

		/// <summary>
		/// Decides whether a layer passes the type filters, comparing enum text case-insensitively.
		/// Example: layerTypes {"TileServer"} with a tile layer whose table alias contains "bing"
		/// gives false. Example: an empty layerTypes with objectTypes {"Point"} passes the type
		/// check, then returns true whatever the object type, because include is already true.
		/// </summary>
		public static bool IncludeLayer(ILayer l, ITable t, List<string> layerTypes, List<string> objectTypes, List<string> threeDTypes)
		{
			//If nothing selected they all are selected
			if (layerTypes.Count == 0 && objectTypes.Count == 0)
				return true;

			bool include = false;
			// An empty layer-type list accepts every layer type; only the query check and the
			// object-type loop below still run.
			if (layerTypes.Count == 0)
			{
				include = true;
			}
			else
				foreach (string layerType in layerTypes)
				{
					if (l.Type.ToString().ToLower() == layerType.ToLower())
					{
						// Skip Bing
						if (!(l.Type.ToString().ToLower() == "tileserver" && t.Alias.ToLower().Contains("bing")))
						{
							include = true;
							break;
						}
					}
				}

			//Skip queries and column maps
			if (include && t.TableType == TableType.Query)
			{
				// A query table counts only when it has a query string; a query with a null or
				// empty string is dropped.
				if (string.IsNullOrEmpty(t.QueryString()))
					include = false;
			}

			// Object types can only widen the result. If a layer passed the type check but matches
			// no object type, it is still kept, because include is returned.
			if (include && objectTypes.Count > 0)
			{
				foreach (string objectType in objectTypes)
				{
					if (t.DominantObjectType.ToString().ToLower() == objectType.ToLower())
						return true;
				}
			}
			return include;
		}

		/// <summary>
		/// Case-insensitive match of the column's type name against the list; an empty list accepts
		/// every column. Example: columnTypes {"float"} accepts a column whose type prints as
		/// "Float".
		/// </summary>
		public static bool IncludeColumn(IColumn c, List<string> columnTypes)
		{
			if (columnTypes.Count == 0)
				return true;

			bool include = false;
			foreach (string columnType in columnTypes)
			{
				if (c.Type.ToString().ToLower() == columnType.ToLower())
				{
					include = true;
					break;
				}
			}

			return include;
		}

		/// <summary>
		/// Set once in the constructor from the handlerName argument.
		/// </summary>
		public string HandlerName { get; }

		/// <summary>
		/// Runs the add-layer flow. It fills the dialog's view model with the remembered filters
		/// and the list of open maps, shows the dialog modally over the host window, and stores the
		/// new filter choices. It then converts each selected layer and appends it to
		/// model.Layers2D or model.Layers3D. Returns false when no map window is found or the
		/// dialog is cancelled, and true otherwise, even when some layers were skipped.
		/// </summary>
		public bool UpdateLayerModel(IGartaTix pro, int mapWindowId, MapVisualizationModel model)
		{
			// Must come first, because every static helper called below reads Pro.
			Pro = pro;
			var viewModel = new LayerSelectionDialogViewModel
			{
				PointLayers = _pointLayers,
				LineLayers = _lineLayers,
				RegionLayers = _regionLayers,
				OtherLayers = _otherLayers,
				VectorLayers = _vectorLayers,
				RasterLayers = _rasterLayers,
				TileLayers = _tileLayers,
				TwoDLayers = _twoDLayers,
				ThreeDLayers = _threeDLayers,
				TwoDAndThreeDLayers = _twoDAndThreeDLayers,
				Pro = Pro,
				Model = model
			};

			// Prefers the window with the given id. If there is none, it falls back to the most
			// recently activated map window.
			var mapWindow = pro.Windows.FromId(mapWindowId) ??
			                pro.Windows.OrderByDescending(wi => wi.ActivatedTime)
				                .Where(wi => wi.WindowType == WindowType.Map)
				                .FirstOrDefault();

			if (mapWindow == null)
			{
				MessageBox.Show(Resources.AddLayer_NoMap, Resources.IDS_ADDIN_NAME);
				return false;
			}

			// Map behind the chosen window; it is passed to the layer builders, which use it for
			// the zoom-level computation in AddDatasource.
			IMap map = pro.Maps.GetMapByWindowId(mapWindow.WindowId);

			// i counts each map's position so that the dialog preselects the map whose window was
			// chosen above.
			int i = 0;
			foreach (var map1 in Pro.Maps)
			{
				MapViewModel mvm = new MapViewModel()
				{
					Name = map1.Title,
					WindowId = map1.WindowInfo.WindowId
				};
				viewModel.Maps.Add(mvm);
				if (mapWindow.WindowId == map1.WindowInfo.WindowId)
				{
					viewModel.SelectedMapIndex = i;
				}

				i++;
			}
			// Fills the layer list from the chosen window before the dialog opens.
			viewModel.PopulateLayersFromMap(mapWindow.WindowId);

			var dlg = new AddLayersDialog
			{
				Title = Name
			};

			// Makes the host's main native window the owner of the WPF dialog, so the dialog stays
			// above it.
			var x = new System.Windows.Interop.WindowInteropHelper(dlg);
			x.Owner = pro.MainHwnd;

			dlg.DataContext = viewModel;
			bool? ret = dlg.ShowDialog();
			// Only an explicit false ends here. The filter choices are saved after this check, so
			// cancelling keeps the previous ones.
			if (ret == false)
				return false;

			_pointLayers = viewModel.PointLayers;
			_lineLayers = viewModel.LineLayers;
			_regionLayers = viewModel.RegionLayers;
			_otherLayers = viewModel.OtherLayers;
			_vectorLayers = viewModel.VectorLayers;
			_rasterLayers = viewModel.RasterLayers;
			_tileLayers = viewModel.TileLayers;
			_twoDLayers = viewModel.TwoDLayers;
			_threeDLayers = viewModel.ThreeDLayers;
			_twoDAndThreeDLayers = viewModel.TwoDAndThreeDLayers;

			// Folder of the model file; tile datasources store table paths relative to it.
			var folder = Path.GetDirectoryName(model.ModelFile);

			foreach (var lm in viewModel.LayersList)
			{
				// Only layers ticked in the dialog are converted, in list order, so the models are
				// appended in that order.
				if (lm.IsSelected)
				{
					LayerModel layerModel;
					// Display layers are recognised by interface and exported as GeoJSON; all
					// other layers are routed by their Type.
					if (lm.Layer is IDisplayLayer lobj)
					{
						if (lm.Layer is IThemeLayer tl)
						{
							var themeExpression = tl.ThemeProperties.ThemeExpression;
							bool ignoreNullOrZero = tl.ThemeProperties.IgnoreZerosOrNull;
							
						}
						// A null result means the export failed or threw, and the layer is left
						// out.
						layerModel = AddGeoJsonLayer(map, viewModel.MapLayers, lobj, model);
						if (layerModel == null)
							continue;
						// 3D data goes to Layers3D. 2D data is draped on the terrain when the
						// model already has elevation sources, which replaces the absolute height
						// that AddGeoJsonLayer set.
						if (layerModel.Height.Is3D)
							model.Layers3D.Add(layerModel);
						else
						{
							if (model.ElevationSources.Count > 0)
							{
								layerModel.Height.Drape = true;
								layerModel.Height.Absolute = false;
								layerModel.Height.RelativeToTerrain = false;
							}
							model.Layers2D.Add(layerModel);
						}

					}
					else if (lm.Layer.Type == LayerType.Image)
					{
						// Bitmap layers always go to Layers3D. AddBitmapLayer returns a layer even
						// when raster conversion fails, since it only shows a message in that
						// case.
						layerModel = AddBitmapLayer(model, null, map, lm.Layer, model.CacheLocation, pro.MainHwnd);
						model.Layers3D.Add(layerModel);
					}
					else if (lm.Layer.Type == LayerType.TileServer)//BingMaps
					{

						// AddTileLayer returns null for quadkey servers or on error, and that layer
						// is skipped.
						layerModel = AddTileLayer(folder, map, lm.Layer);
						if (layerModel == null)
							continue;
						model.Layers2D.Add(layerModel);
					}
				}
			}

			return true;
		}

		/// <summary>
		/// Builds a TileLayer model whose "data" property is a URL template with {z}/{x}/{y}
		/// placeholders. Server settings come from an XML file with the table's path and a .xml
		/// extension. They are the root's Type attribute and the child elements url, minlevel,
		/// maxlevel, theme and attributiontext, matched case-insensitively. Returns null for
		/// quadkey servers, or when any step outside the inner try blocks throws.
		/// </summary>
		public static LayerModel AddTileLayer(string relativeFolder, IMap map, ILayer lTile)
		{
			try
			{
				LayerModel layer = new LayerModel();

				layer.ThreeDLayerType = "TileLayer";
				layer.Name = string.IsNullOrEmpty(lTile.FriendlyName) ? lTile.TableName : lTile.FriendlyName;

				// If this lookup yields null, AddDatasource throws on the table and the outer
				// catch returns null.
				var t = Pro.Catalog.Tables[lTile.TableName];

				var ds = AddDatasource(map, t, relativeFolder);
				layer.PrimaryDatasource = ds;

				// Sets the zoom range and raster style from the layer's display settings. The zoom
				// values are overwritten below from the XML levels when those parse.
				SetLayerStyles(null, lTile, t, layer);

				var url = "";

				var xmlFilePath = Path.ChangeExtension(t.FullPath, ".xml");

				// Defaults used when the XML lacks an element: levels 0 to 24 and theme "steel".
				string serverType = "";
				string minLevel = "0";
				string maxLevel = "24";
				string theme = "steel";
				string attribution = "";

				try
				{
					// Load the XML document
					var xmlDoc = new XmlDocument { XmlResolver = null };
					xmlDoc.Load(xmlFilePath);

					// Get the XmlElement and validate its attribute
					XmlNode tileServerNode = xmlDoc.DocumentElement;
					if (tileServerNode != null && tileServerNode.Attributes != null)
					{
						// A missing Type attribute throws here. The catch then leaves serverType
						// empty, the url empty and ds.Attribution unset.
						serverType = tileServerNode.Attributes["Type"].Value;
						foreach (XmlNode childNode in tileServerNode.ChildNodes)
						{
							if (childNode.Name.ToLower() == "url")
								url = childNode.InnerText;
							if (childNode.Name.ToLower() == "minlevel")
								minLevel = childNode.InnerText;
							if (childNode.Name.ToLower() == "maxlevel")
								maxLevel = childNode.InnerText;
							if (childNode.Name.ToLower() == "theme")
								theme = childNode.InnerText;
							if (childNode.Name.ToLower() == "attributiontext")
								attribution = childNode.InnerText;
						}
					}

					ds.Attribution = attribution;
				}
				catch (Exception)
				{
					// ignored
				}

				var urlUpdated = url;

				if (serverType.ToLower() == "quadkey")
				{
					return null;
				}

				if (serverType.ToLower() == "geomap")
				{
					try
					{
						// A missing API token is requested from the host once through a command
						// URI and then read again. If it is still empty, the {KEY} placeholder is
						// simply removed.
						string liApiKey = AlvoMex_Addin.LiApiToken;

						if (string.IsNullOrEmpty(liApiKey))
						{
							Pro.ProcessCommandUri("GartaTix://command:getliapikey/AlvoMex.mbx/liapitoken");
							liApiKey = AlvoMex_Addin.LiApiToken;
						}

						// Example: ".../{THEME}/{LEVEL}/{ROW}/{COL}?key={KEY}" with theme "steel"
						// becomes ".../steel/{z}/{x}/{y}?key=" followed by the token. A failure
						// here leaves urlUpdated equal to url.
						urlUpdated = url.Replace("{LEVEL}", "{z}")
							.Replace("{ROW}", "{x}")
							.Replace("{COL}", "{y}")
							.Replace("{THEME}", theme)
							.Replace("{KEY}", liApiKey);
					}
					catch (Exception)
					{
					}
				}
				
				// Same placeholder mapping, without theme or key. Any other server type keeps the
				// url exactly as written.
				if (serverType.ToLower() == "levelrowcolumn")
				{
					urlUpdated = url.Replace("{LEVEL}", "{z}")
						.Replace("{ROW}", "{x}")
						.Replace("{COL}", "{y}");
				}

				try
				{
					// MinZoom is assigned before maxlevel is parsed, so a bad maxlevel keeps the
					// new MinZoom but skips MaxZoom and EntireZoomLevel.
					layer.Style.MinZoom = int.Parse(minLevel);
					layer.Style.MaxZoom = int.Parse(maxLevel);
					layer.PrimaryDatasource.EntireZoomLevel = layer.Style.MinZoom;
				}
				catch (Exception)
				{
				}


				// "data" holds the resolved template. zoomOffset starts at 0 and is offered to the
				// user as an editable small integer.
				layer.Properties.Add(new LayerProperty { Key = "data", Value = urlUpdated, OutputType = "string", Hidden = false });
				layer.Properties.Add(new LayerProperty { Key = "zoomOffset", Value = "0", OutputType = "number", InputType = "SmallInt", Prompt = Resources.Property_ZoomOffset_Prompt, HelpText = Resources.Property_ZoomOffset_Prompt, Hidden = false });

				// JavaScript passed as the renderSubLayers property. For each tile it draws the
				// tile image as a deck.gl BitmapLayer stretched over the tile's west, south, east
				// and north bounds.
				var finction = @"props => {
			const {
			bbox: { west, south, east, north}
			} = props.tile;

			return new deck.BitmapLayer(props, {
				data: null,
				image: props.data,
				bounds: [west, south, east, north]
		    });
			}";
				layer.Properties.Add(new LayerProperty { Key = "renderSubLayers", Value = finction, OutputType = "number", InputType = "string" });

				return layer;
			}
			catch (Exception)
			{

			}

			return null;
		}

		/// <summary>
		/// Describes a table as a Datasource: alias, id, path relative to relativeFolder, type
		/// names, bounds, center, zoom and columns. As a side effect it sets the session coordinate
		/// system in the host. Example: alias "Roads" with UniqueId 7 gives the cache name
		/// "Roads(7).geojson". Example: BoundsMin.X -10 and BoundsMax.X 30 give CenterX = -10 + 40
		/// / 2 = 10.
		/// </summary>
		public static Datasource AddDatasource(IMap map, ITable table, string relativeFolder)
		{
			Pro.RunMapBasicCommand("set CoordSys Earth Projection 1, 104");

			var ds = new Datasource
			{
				TableAlias = table.Alias,
				UniqueId = table.UniqueId,
				TabFilePath = PathUtil.GetRelativePath(table.FullPath, relativeFolder),
				Type = table.TableType.ToString(),
				DataFormat = table.DataFormat.ToString(),
				DominantObjectType = table.DominantObjectType.ToString(),
				CachedDataFilePath = table.Alias + "(" + table.UniqueId + ").geojson",
				Is3D = table.SupportsMZ,
				Bounds = new Bounds { Left = table.BoundsMin.X, Top = table.BoundsMax.Y, Right = table.BoundsMax.X, Bottom = table.BoundsMin.Y },
				CenterX = table.BoundsMin.X + (table.BoundsMax.X - table.BoundsMin.X) / 2,
				CenterY = table.BoundsMin.Y + (table.BoundsMax.Y - table.BoundsMin.Y) / 2

			};

			// When the table reports no object type or an undetermined one, the host's TableInfo
			// reply is cast to the enum. A reply that is not a number throws out of this method.
			if (table.DominantObjectType == DominantObjectType.NONE ||
			    table.DominantObjectType == DominantObjectType.Undetermined)
			{
				ds.DominantObjectType = 
					((DominantObjectType) int.Parse(Pro.EvalMapBasicCommandEx(
						"TableInfo(" + table.Alias + ", TAB_INFO_DOMINANT_OBJECT_TYPE)"))).ToString();
			}



			try
			{
				// A null map falls back to the most recent map. If there is still no map, the zoom
				// level keeps its default.
				if (map == null)
					map = Pro.Maps.MostRecentMap;

				// Width of the bounds in miles, measured along the center latitude. The command is
				// built with invariant formatting and the reply is parsed invariantly. Any failure
				// leaves EntireZoomMiles and EntireZoomLevel unset.
				ds.EntireZoomMiles = double.Parse(Pro.EvalMapBasicCommandEx(FormattableString.Invariant($"Distance({table.BoundsMin.X}, {ds.CenterY}, {table.BoundsMax.X}, {ds.CenterY}, \"mi\")")), CultureInfo.InvariantCulture);
				if (map != null)
					ds.EntireZoomLevel = map.TileServerZoomLevel(512, 2, ds.EntireZoomMiles);
			}
			catch (Exception)
			{
			}

			// For rasters, the datasource also records the image file behind the table.
			if (table.TableType == TableType.Raster)
				ds.DataFilePath = Pro.EvalMapBasicCommandEx("RasterTableInfo(" + table.Alias + ",RASTER_TAB_INFO_IMAGE_NAME)");

			// Copies each column's schema; DecimalPlaces is narrowed to short.
			foreach (IColumn c in table.Columns)
				ds.Columns.Add(new Column
				{
					Name = c.Name,
					Width = c.Width,
					DecimalPlaces = (short)c.DecimalPlaces,
					Indexed = c.Indexed,
					Editable = c.Editable,
					Num = c.Num,
					Type = c.Type.ToString()
				});

			return ds;
		}

		/// <summary>
		/// One wait dialog shared by every raster and elevation conversion; StartWait and EndWait
		/// open and close it.
		/// </summary>
		private static readonly WaitDialogHandler WaitDlgHandler = new WaitDialogHandler();
		/// <summary>
		/// Cursor that EndWait restores; each StartWait overwrites it with the cursor in effect at
		/// that moment.
		/// </summary>
		private static Cursor _currentCursor = Mouse.OverrideCursor;

		/// <summary>
		/// Converts a raster table's image into one PNG file or a PNG tile set. With the host
		/// raster handler, the image passes through up to three steps, each switched by
		/// rasterProcessing: reproject, render to TIFF, and clip away null edges. The result is
		/// then converted to a single PNG, or tiled when tiled is true and a source is given. Each
		/// step writes into cacheFolder and the next step reads that file, or the earlier file when
		/// a step is off. Returns false, after a message, when render, clip, PNG conversion or
		/// tiling fails.
		/// </summary>
		public static bool ConvertRasterToPng(MapVisualizationModel model, RasterProcessing rasterProcessing, ElevationSource source, string alias, string cacheFolder, string inputFile, string outputFile,
			bool tiled, IntPtr handle, out bool needsUpdate, out Bounds newBounds)
		{
			try
			{
				// Path of the actual image behind the table, as the host reports it; both the
				// freshness check and the pipeline start from this file.
				string imageName = Pro.EvalMapBasicCommandEx("RasterTableInfo(" + alias + ",RASTER_TAB_INFO_IMAGE_NAME)");

				// The shortcut applies only when bounds are already known. If the output exists
				// and is at least as new as both the image and its GHX file, nothing is rebuilt
				// and needsUpdate is false.
				if (!rasterProcessing.NeedBounds)
				{
					if (File.Exists(imageName))
					{
						if (File.Exists(outputFile))
						{
							DateTime imageNameWriteTime = File.GetLastWriteTime(imageName);
							DateTime outputFileWriteTime = File.GetLastWriteTime(outputFile);
							DateTime imageNameGhxWriteTime = imageNameWriteTime;
							string imageNameGhx = Converter.GetGhxFile(imageName);
							if (File.Exists(imageNameGhx))
								imageNameGhxWriteTime = File.GetLastWriteTime(imageNameGhx);

							if (outputFileWriteTime >= imageNameWriteTime && outputFileWriteTime >= imageNameGhxWriteTime)
							{
								needsUpdate = false;
								newBounds = null;
								return true;
							}
						}
					}
				}

				// The wait UI starts only after the freshness check, so an up-to-date image shows
				// no dialog.
				StartWait(string.Format(Resources.ProcessRaster_StartImage, alias), handle, Resources.ProcessRaster_Starting);
				var converter = new Converter(AlvoMex_Addin.ProgramDirectory);
				// Converter progress is shown in the wait dialog through Callback.
				converter.ProgressCallBack = Callback;
				needsUpdate = true;
				newBounds = null;

				// Example: outputFile "C:\cache\Photo_Image.png" gives Photo_Image_3857ir.mrr,
				// Photo_Image_3857ir_clip.tif and Photo_Image_3857_image.tif in cacheFolder.
				string inFileNoExt = Path.GetFileNameWithoutExtension(outputFile);
				// Coordinate system clause of the table, without bounds, passed to the
				// reprojection as its input system.
				string coordSys = Pro.EvalMapBasicCommandEx("TableInfo(" + alias + ",TAB_INFO_COORDSYS_CLAUSE_WITHOUT_BOUNDS)");
				string reprojectedSource = Path.Combine(cacheFolder, inFileNoExt + "_3857ir.mrr");
				string finalSource = Path.Combine(cacheFolder, inFileNoExt + "_3857ir_clip.tif");
				string outputPng = outputFile;
				string renderedFile = Path.Combine(cacheFolder, inFileNoExt + "_3857_image.tif");

				if (rasterProcessing.UsingMiRaster)
				{
					if (rasterProcessing.ReProject)
					{
						try
						{
							//Need to reproject this image to Web Mercador
							WaitDlgHandler.SetText(Resources.ProcessRaster_Reproject);
							// reprojectedSource is passed by ref, so the converter may change the
							// output path; later steps read whatever path it sets.
							converter.ReProjectRaster(imageName, coordSys, ref reprojectedSource, out needsUpdate);
							var imageNameGhx = Converter.GetGhxFile(imageName);
							// The GHX file is copied next to the reprojected file unless both
							// paths name the same file, compared case-insensitively. A copy
							// failure is only reported, and the pipeline continues.
							if (File.Exists(imageNameGhx))
							{
								//Copy over GHX file
								try
								{
									var reprojectedSourceGhx = Converter.GetGhxFile(reprojectedSource);
									if (String.Compare(imageNameGhx, reprojectedSourceGhx, StringComparison.CurrentCultureIgnoreCase) != 0)
									{
										File.Copy(imageNameGhx, reprojectedSourceGhx, true);
									}
								}
								catch (Exception e)
								{
									MessageBox.Show(String.Format(Resources.ProcessRaster_ErrorCopyingFile, e.Message), Resources.IDS_ADDIN_NAME);
								}
							}
						}
						catch (Exception e)
						{
							MessageBox.Show(string.Format(Resources.ProcessRaster_ErrorRepojectingImage, Resources.ProcessRaster_Reproject, reprojectedSource, e.Message), Resources.IDS_ADDIN_NAME);
							// On failure the original image is used, and ReProject is switched off
							// in the caller's rasterProcessing. Later runs with the same settings
							// therefore skip reprojection too.
							reprojectedSource = imageName;
							rasterProcessing.ReProject = false;
						}
					}
					else
						reprojectedSource = imageName;

					// Rendering writes a TIFF image. When it is off, the reprojected raster, or
					// the original image, is passed on as is.
					if (rasterProcessing.Render)
					{
						try
						{
							WaitDlgHandler.SetText(Resources.ProcessRaster_Render);
							converter.RenderRasterToTifImage(reprojectedSource, ref renderedFile, out needsUpdate);
						}
						catch (Exception e)
						{
							MessageBox.Show(string.Format(Resources.ProcessRaster_ErrorGeneratingImage, Resources.ProcessRaster_Render, reprojectedSource, e.Message), Resources.IDS_ADDIN_NAME);
							return false;
						}
					}
					else
						renderedFile = reprojectedSource;

					if (rasterProcessing.ClipNulls)
					{
						try
						{
							WaitDlgHandler.SetText(Resources.ProcessRaster_Clip);
							bool goodData = false;
							double rectMinX = 0, rectMinY = 0, rectMaxX = 0, rectMaxY = 0;
							// The clipped rectangle comes back as four numbers. The command below
							// interprets them in the reprojected system clause and then switches
							// back to the session system.
							converter.ClipRasterToTif(renderedFile, ref finalSource, out goodData, out rectMinX, out rectMinY, out rectMaxX, out rectMaxY);
							// The rectangle is built in a MapBasic object variable, and
							// ObjectGeography reads its corners in the session system before the
							// variable is released. NeedBounds is then cleared, which enables the
							// freshness shortcut on the next run.
							if (rasterProcessing.NeedBounds)
							{
								string cmd =
									FormattableString.Invariant($"Dim rect1 as Object set CoordSys Earth Projection 10, 157, \"m\", 0  Create Rect into Variable rect1 ({rectMinX},{rectMinY}) ({rectMaxX},{rectMaxY}) set CoordSys Earth Projection 1, 104 ");
								Pro.RunMapBasicCommandEx(cmd);
								string clippedLeft = Pro.EvalMapBasicCommandEx("ObjectGeography(rect1,OBJ_GEO_MINX)");
								string clippedBottom = Pro.EvalMapBasicCommandEx("ObjectGeography(rect1,OBJ_GEO_MINY)");
								string clippedRight = Pro.EvalMapBasicCommandEx("ObjectGeography(rect1,OBJ_GEO_MAXX)");
								string clippedTop = Pro.EvalMapBasicCommandEx("ObjectGeography(rect1,OBJ_GEO_MAXY)");
								Pro.RunMapBasicCommandEx("undim rect1");

								rectMinX = double.Parse(clippedLeft, CultureInfo.InvariantCulture);
								rectMinY = double.Parse(clippedBottom, CultureInfo.InvariantCulture);
								rectMaxX = double.Parse(clippedRight, CultureInfo.InvariantCulture);
								rectMaxY = double.Parse(clippedTop, CultureInfo.InvariantCulture);
								newBounds = new Bounds { Left = rectMinX, Top = rectMaxY, Right = rectMaxX, Bottom = rectMinY };
								rasterProcessing.NeedBounds = false;
							}
						}
						catch (Exception e)
						{
							MessageBox.Show(string.Format(Resources.ProcessRaster_ErrorGeneratingImage, Resources.ProcessRaster_Clip, finalSource, e.Message), Resources.IDS_ADDIN_NAME);
							return false;
						}
					}
					else
						finalSource = renderedFile;
				}
				else
				{
					// Without the host raster handler, the image file itself goes to the final
					// step.
					finalSource = imageName;
				}

				// The cancel button is hidden for the final conversion.
				if (!tiled)
				{
					try
					{
						WaitDlgHandler.SetText(Resources.ProcessRaster_ConvertToPng);
						WaitDlgHandler.ShowCancel(false);
						converter.ConvertTifToPng(finalSource, outputPng);
					}
					catch (Exception e)
					{
						MessageBox.Show(string.Format(Resources.ProcessRaster_ErrorGeneratingImage, Resources.ProcessRaster_ConvertToPng, finalSource, e.Message), Resources.IDS_ADDIN_NAME);
						return false;
					}
				}
				else
				{
					// Tiling runs only when there is a source to receive the result. With tiled
					// set and source null, nothing is written and true is returned.
					if (source != null)
					{
						try
						{
							WaitDlgHandler.SetText(Resources.ProcessRaster_Tiling);
							WaitDlgHandler.ShowCancel(false);
							// Tiles go to "<image file name>.mrr_Tiles" in cacheFolder. The URL
							// template, relative to the model folder, is stored in
							// source.TextureUri.
							var tileCacheFolder = Path.Combine(cacheFolder, Path.GetFileName(imageName) + ".mrr_Tiles");

							var outputFileWithTemplate = tileCacheFolder + "/{z}/{x}/{y}.png";

							converter.ConvertImageToPngTiles(finalSource, tileCacheFolder, out var minZoom, out var maxZoom);
							var textureUri = PathUtil.GetRelativePath(outputFileWithTemplate, Path.GetDirectoryName(model.ModelFile));

							source.TextureUri = textureUri;
						}
						catch (Exception e)
						{
							MessageBox.Show(string.Format(Resources.ProcessRaster_ErrorGeneratingImage, Resources.ProcessRaster_Tiling, finalSource, e.Message), Resources.IDS_ADDIN_NAME);
							return false;
						}
					}
				}
			}
			finally 
			{ 
				// EndWait runs on every exit from the try, including early returns and the
				// up-to-date shortcut.
				EndWait();
			}

			return true;
		}

		/// <summary>
		/// Produces the surface texture for an elevation source from a raster table and writes
		/// refreshed bounds back through bounds. source must not be null, because its
		/// SurfaceRasterProcessing settings drive the conversion; a null table returns false.
		/// bounds changes only when clipping computed new bounds, and needsUpdate is discarded.
		/// </summary>
		public static bool GenerateTextureImage(MapVisualizationModel model, ElevationSource source, ITable table, string outputFile,
			bool tiled, string cacheFolder, IntPtr handle, ref Bounds bounds)
		{
			if (table == null)
				return false;

			bool needsUpdate = true;

			// The session coordinate system is set first; the rectangle step in ConvertRasterToPng
			// switches back to this same clause.
			Pro.RunMapBasicCommand("set CoordSys Earth Projection 1, 104");

			if (ConvertRasterToPng(model, source.SurfaceRasterProcessing, source, table.Alias, cacheFolder, table.FullPath, outputFile, tiled, handle, out needsUpdate, out var newBounds))
			{
				if (newBounds != null)
					bounds = newBounds;

				return true;
			}

			return false;


		}

		/// <summary>
		/// Saves the current override cursor, shows the wait cursor and opens the shared wait
		/// dialog owned by handle. Any failure is ignored, so the conversion still proceeds without
		/// UI.
		/// </summary>
		private static void StartWait(string title, IntPtr handle, string waitText)
		{
			try
			{
				_currentCursor = Mouse.OverrideCursor;
				Mouse.OverrideCursor = Cursors.Wait;
				WaitDlgHandler.Start(title, waitText, handle, true);

			}
			catch
			{
			}
		}

		/// <summary>
		/// Restores the cursor saved by the last StartWait and closes the dialog, ignoring
		/// failures.
		/// </summary>
		private static void EndWait()
		{
			try
			{
				Mouse.OverrideCursor = _currentCursor;
				WaitDlgHandler.Stop();
			}
			catch
			{
			}
		}

		/// <summary>
		/// Progress hook for the converter. A null message becomes empty, and a message that
		/// already contains "%" passes through unchanged. Otherwise the fraction is appended as a
		/// whole percent, unless progress is -1 (within 0.01). Example: "Tiling" with 0.456 shows
		/// "Tiling (46%)". The converter receives the value that SetText returns.
		/// </summary>
		public static bool Callback(string message, double progress)
		{
			string msg = message ?? "";
			if (!msg.Contains("%"))
			{
				if (Math.Abs(progress - -1) > .01 )
				msg += string.Format(" ({0:N0}%)", progress * 100);
			}

			return WaitDlgHandler.SetText(null, msg);
		}

		/// <summary>
		/// Builds the image that an RGB elevation source is drawn from, caching its files in the
		/// add-in's elevation cache folder. A null source, or any Type other than RGBImage, returns
		/// true with nothing done. The optional steps are: extract one field and band, reproject,
		/// clip nulls and compute bounds, and encode heights as RGB. The TIFF or PNG result is then
		/// converted to one PNG or cut into tiles. Returns false after a message when a step fails,
		/// and also when the result is neither PNG nor TIFF.
		/// </summary>
		public static bool GenerateElevationSourceImage(ElevationSource source, ITable table, IntPtr handle)
		{
			var cacheFolder = AlvoMex_Addin.ElevationSourcesCacheFolder;

			if (source == null || source.Type != "RGBImage")
				return true;

			if (table == null)
			{
				try
				{
					// Looks the table up by alias first. Opening it from the tab path is the
					// fallback, and a null from both returns false.
					table = Pro.Catalog.Tables[source.PrimaryDatasource.TableAlias];
					if (table == null)
					{
						table = Pro.Catalog.OpenTable(source.PrimaryDatasource.TabFilePath);
						if (table == null)
							return false;
					}
				}
				catch (Exception e)
				{
					MessageBox.Show(string.Format(Resources.ProcessRaster_ErrorGeneratingElevationImage, Resources.ProcessRaster_OpenTable, source.PrimaryDatasource.TabFilePath, e.Message), Resources.IDS_ADDIN_NAME);
					return false;
				}
			}
			else
			{
				if (source.PrimaryDatasource == null)
				{

					// Uri becomes just the table's file name, e.g. "C:\data\dem.tab" gives
					// "dem.tab".
					source.PrimaryDatasource = AddDatasource(null, table, null);
					source.Uri = Path.GetFileName(table.FullPath);
				}
			}

			bool needsUpdate = false;

			try
			{
				var converter = new Converter(AlvoMex_Addin.ProgramDirectory);
				converter.ProgressCallBack = Callback;
				string layerName = source.Name;

				var sourceImageFile = Pro.EvalMapBasicCommandEx("RasterTableInfo(" + table.Alias + ",RASTER_TAB_INFO_IMAGE_NAME)");

				// Determine final elevation file name
				string coordSys = Pro.EvalMapBasicCommandEx("TableInfo(" + table.Alias + ",TAB_INFO_COORDSYS_CLAUSE_WITHOUT_BOUNDS)");

				// File names derive from source.Name. Example: Name "Dem" gives Dem_sb.mrr,
				// Dem_3857r.mrr, Dem_3857clip.tif, Dem_3857_RGB.tif and Dem_3857_RGB.png in the
				// cache folder.
				string singleFieldSingleBandFile = Path.Combine(cacheFolder, layerName + "_sb.mrr");
				string reprojectFile = Path.Combine(cacheFolder, layerName + "_3857r.mrr");
				string clippedFile = Path.Combine(cacheFolder, layerName + "_3857clip.tif");
				string rgbFile = Path.Combine(cacheFolder, layerName + "_3857_RGB.tif");
				string pngFile = Path.Combine(cacheFolder, layerName + "_3857_RGB.png");

				// Set before the freshness check, so an early up-to-date return still points at
				// the PNG.
				source.PrimaryDatasource.CachedDataFilePath = pngFile;

				//If elevation file exists, check to see if sources file is more recent than elevation file
				if (source.RasterProcessing.NeedBounds == false)
				{
					if (File.Exists(sourceImageFile))
					{
						if (File.Exists(pngFile))
						{
							DateTime sourceImageWriteTime = File.GetLastWriteTime(sourceImageFile);
							DateTime pngFileWriteTime = File.GetLastWriteTime(pngFile);

							if (pngFileWriteTime >= sourceImageWriteTime)
							{
								// Elevation RGB is up-to-date

								return true;
							}
						}
					}
				}

				StartWait(string.Format(Resources.ProcessRaster_StartElevation, table.Alias), handle, Resources.ProcessRaster_Starting);

				if (source.RasterProcessing.UsingMiRaster)
				{
					// Multi-field or multi-band rasters are first reduced to the selected Field
					// and Band. The converter may redirect singleFieldSingleBandFile through the
					// ref argument.
					if (source.HasMultipleFieldsOrBands)
					{
						//Need to extract selected Field and Band
						try
						{
							WaitDlgHandler.SetText(Resources.ProcessRaster_FieldBand);
							converter.ConvertToSingleFieldSingleBand(sourceImageFile, source.Field, source.Band,
								ref singleFieldSingleBandFile, out needsUpdate);
						}
						catch (Exception e)
						{
							MessageBox.Show(string.Format(Resources.ProcessRaster_ErrorGeneratingElevationImage, Resources.ProcessRaster_FieldBand, sourceImageFile, e.Message), Resources.IDS_ADDIN_NAME);
							return false;
						}
					}
					else
						singleFieldSingleBandFile = sourceImageFile;

					if (source.RasterProcessing.ReProject)
					{
						//If CoordSys is already Web Mercador then don't need to reproject
						try
						{
							WaitDlgHandler.SetText(Resources.ProcessRaster_Reproject);
							converter.ReProjectRaster(singleFieldSingleBandFile, coordSys, ref reprojectFile, out needsUpdate);
							// After a successful reprojection the clip rectangle below is
							// interpreted with this clause instead of the table's own system.
							coordSys = "CoordSys Earth Projection 10, 157, \"m\", 0";
						}
						catch (Exception e)
						{
							MessageBox.Show(string.Format(Resources.ProcessRaster_ErrorGeneratingElevationImage, Resources.ProcessRaster_Reproject,
								singleFieldSingleBandFile, e.Message), Resources.IDS_ADDIN_NAME);
							return false;
						}
					}
					else
						reprojectFile = sourceImageFile;

					if (source.RasterProcessing.ClipNulls)
					{
						try
						{
							WaitDlgHandler.SetText(Resources.ProcessRaster_Clip);
							bool goodData = false;
							double rectMinX = 0, rectMinY = 0, rectMaxX = 0, rectMaxY = 0;
							converter.ClipRasterToTif(reprojectFile, ref clippedFile, out goodData, out rectMinX, out rectMinY,
								out rectMaxX, out rectMaxY);

							// Bounds are recomputed only when none are stored, or when the clip
							// rectangle differs from them by more than 1.0 on the left edge or
							// 0.000001 on the other edges. The rectangle is converted into the
							// session system through a MapBasic object variable and stored on the
							// source. NeedBounds is then cleared, so the freshness check applies
							// next time.
							if (source.RasterProcessing.NeedBounds)
							{
								if (source.Bounds == null ||
									Math.Abs(rectMinX - source.Bounds.Left) > 1.0 ||
									Math.Abs(rectMaxY - source.Bounds.Top) > .000001 ||
									Math.Abs(rectMaxX - source.Bounds.Right) > .000001 ||
									Math.Abs(rectMinY - source.Bounds.Bottom) > .000001
									)
								{
									string cmd =
										FormattableString.Invariant(
											$"Dim rect1 as Object set {coordSys}  Create Rect into Variable rect1 ({rectMinX},{rectMinY}) ({rectMaxX},{rectMaxY}) set CoordSys Earth Projection 1, 104 ");
									Pro.RunMapBasicCommandEx(cmd);
									string clippedLeft = Pro.EvalMapBasicCommandEx("ObjectGeography(rect1,OBJ_GEO_MINX)");
									string clippedBottom = Pro.EvalMapBasicCommandEx("ObjectGeography(rect1,OBJ_GEO_MINY)");
									string clippedRight = Pro.EvalMapBasicCommandEx("ObjectGeography(rect1,OBJ_GEO_MAXX)");
									string clippedTop = Pro.EvalMapBasicCommandEx("ObjectGeography(rect1,OBJ_GEO_MAXY)");
									Pro.RunMapBasicCommandEx("undim rect1");

									rectMinX = double.Parse(clippedLeft, CultureInfo.InvariantCulture);
									rectMinY = double.Parse(clippedBottom, CultureInfo.InvariantCulture);
									rectMaxX = double.Parse(clippedRight, CultureInfo.InvariantCulture);
									rectMaxY = double.Parse(clippedTop, CultureInfo.InvariantCulture);
									source.Bounds = new Bounds { Left = rectMinX, Top = rectMaxY, Right = rectMaxX, Bottom = rectMinY };
									source.RasterProcessing.NeedBounds = false;
								}
							}
						}
						catch (Exception e)
						{
							MessageBox.Show(string.Format(Resources.ProcessRaster_ErrorGeneratingElevationImage, Resources.ProcessRaster_Clip, reprojectFile, e.Message), Resources.IDS_ADDIN_NAME);
							return false;
						}
					}
					else
						clippedFile = reprojectFile;

					// The decoder values are written only after encoding succeeds. With
					// EncodeToRgb off, the source keeps whatever decoder it had and the clipped
					// file serves as the RGB image.
					if (source.RasterProcessing.EncodeToRgb)
					{
						try
						{
							WaitDlgHandler.SetText(Resources.ProcessRaster_Encode);
							converter.ConvertRasterElevationToTifRgb(clippedFile, source.Field, source.Band, rgbFile, source.NullElevationValue,
								source.ElevationScale, out needsUpdate);

							source.ElevationDecoder.rScaler = 256.0;
							source.ElevationDecoder.gScaler = 1.0;
							source.ElevationDecoder.bScaler = 1.0 / 256.0;
							source.ElevationDecoder.offset = -32768;
						}
						catch (Exception e)
						{
							MessageBox.Show(string.Format(Resources.ProcessRaster_ErrorGeneratingElevationImage, Resources.ProcessRaster_Encode, clippedFile, e.Message), Resources.IDS_ADDIN_NAME);
							return false;
						}
					}
					else
						rgbFile = clippedFile;
				}
				else
				{
					// Without the host raster handler, the source image is used as the final file
					// directly.
					rgbFile = sourceImageFile;
				}

				// The final file's extension picks the last step. A PNG is used directly or tiled;
				// a name starting with ".tif" is converted to PNG or tiled; any other extension
				// fails.
				string finalExtension = Path.GetExtension(rgbFile).ToLower();
				if (finalExtension == ".png")
				{
					if (source.RasterProcessing.GenerateTiles)
					{
						try
						{
							// Generate Tiles
							WaitDlgHandler.SetText(Resources.ProcessRaster_Tiling);
							WaitDlgHandler.ShowCancel(false);
							var tileCacheFolder = Path.Combine(cacheFolder, Path.GetFileName(sourceImageFile) + ".mrr_Tiles");

							// Backslashes become forward slashes. Example:
							// "C:\cache\dem.tif.mrr_Tiles/{z}/{x}/{y}.png" becomes
							// "C:/cache/dem.tif.mrr_Tiles/{z}/{x}/{y}.png".
							var outputFileWithTemplate = (tileCacheFolder + "/{z}/{x}/{y}.png").Replace('\\', '/');

							converter.ConvertImageToPngTiles(rgbFile, tileCacheFolder, out var minZoom, out var maxZoom);
							// The tiler's zoom range is parsed invariantly. Uri,
							// CachedDataFilePath and Tiled together switch the source to the tile
							// template.
							source.MaxZoom = double.Parse(maxZoom, CultureInfo.InvariantCulture);
							source.MinZoom = double.Parse(minZoom, CultureInfo.InvariantCulture);
							source.PrimaryDatasource.CachedDataFilePath = outputFileWithTemplate;
							source.Uri = outputFileWithTemplate;
							source.Tiled = true;
						}
						catch (Exception e)
						{
							MessageBox.Show(string.Format(Resources.ProcessRaster_ErrorGeneratingElevationImage, Resources.ProcessRaster_Tiling, rgbFile, e.Message), Resources.IDS_ADDIN_NAME);
							return false;
						}
					}
					else
						source.PrimaryDatasource.CachedDataFilePath = rgbFile;
					return true;
				}

				if (finalExtension.StartsWith(".tif"))
				{
					if (!source.RasterProcessing.GenerateTiles)
					{
						try
						{
							WaitDlgHandler.SetText(Resources.ProcessRaster_ConvertToPng);
							WaitDlgHandler.ShowCancel(false);
							converter.ConvertTifToPng(rgbFile, pngFile);
							source.PrimaryDatasource.CachedDataFilePath = pngFile;
						}
						catch (Exception e)
						{
							MessageBox.Show(string.Format(Resources.ProcessRaster_ErrorGeneratingElevationImage, Resources.ProcessRaster_ConvertToPng, rgbFile, e.Message), Resources.IDS_ADDIN_NAME);
							return false;
						}
					}
					else
					{

						try
						{
							// Generate Tiles
							WaitDlgHandler.SetText(Resources.ProcessRaster_Tiling);
							WaitDlgHandler.ShowCancel(false);
							var tileCacheFolder = Path.Combine(cacheFolder, Path.GetFileName(sourceImageFile) + ".mrr_Tiles");

							var outputFileWithTemplate = (tileCacheFolder + "/{z}/{x}/{y}.png").Replace('\\', '/');

							converter.ConvertImageToPngTiles(rgbFile, tileCacheFolder, out var minZoom, out var maxZoom);
							source.MaxZoom = double.Parse(maxZoom, CultureInfo.InvariantCulture);
							source.MinZoom = double.Parse(minZoom, CultureInfo.InvariantCulture);
							source.PrimaryDatasource.CachedDataFilePath = outputFileWithTemplate;
							source.Tiled = true;
							source.Uri = outputFileWithTemplate;
						}
						catch (Exception e)
						{
							MessageBox.Show(string.Format(Resources.ProcessRaster_ErrorGeneratingElevationImage, Resources.ProcessRaster_Tiling, rgbFile, e.Message), Resources.IDS_ADDIN_NAME);
							return false;
						}
					}
				}
				else
					return false;
			}
			finally
			{
				EndWait();
			}


			return true;
		}

		/// <summary>
		/// Creates a BitmapLayer model for an image layer and converts its raster to a PNG in
		/// cacheFolder. With an elevation source, the layer serves as that source's texture: the
		/// PNG is named after the source, processing follows the source's clip and reprojection
		/// choices, and the source's texture fields are filled. A failed conversion is reported,
		/// but the layer is still returned and marked 3D.
		/// </summary>
		public static LayerModel AddBitmapLayer(MapVisualizationModel model, ElevationSource source, IMap map, ILayer lRaster, string cacheFolder, IntPtr handle)
		{
			var pro = Pro;

			LayerModel layer = new LayerModel();

			layer.ThreeDLayerType = "BitmapLayer";
			layer.Name = string.IsNullOrEmpty(lRaster.FriendlyName) ? lRaster.TableName : lRaster.FriendlyName;

			var t = pro.Catalog.Tables[lRaster.TableName];

			var ds = AddDatasource(map, t, Path.GetDirectoryName(model.ModelFile));
			layer.PrimaryDatasource = ds;
			if (source == null)
			{
				// Example: "Photo(3).geojson" from AddDatasource becomes "Photo(3)_Image.png";
				// with a source named "Dem.tab", the name is "Dem_Texture.png".
				ds.CachedDataFilePath = Path.GetFileNameWithoutExtension(ds.CachedDataFilePath) + "_Image.png";
			}
			else
			{
				ds.CachedDataFilePath = Path.GetFileNameWithoutExtension(source.Name) + "_Texture.png";
			}

			// The table bounds are the fallback; bounds computed by clipping replace them below.
			layer.Bounds = ds.Bounds;

			bool needsUpdate = true;

			Pro.RunMapBasicCommand("set CoordSys Earth Projection 1, 104");

			Bounds bounds;

			string outputPng = Path.Combine(cacheFolder, ds.CachedDataFilePath);

			var handlerName  = Pro.EvalMapBasicCommandEx("RasterTableInfo(" + lRaster.TableName + ", RASTER_TAB_INFO_HANDLERNAME)");
			var imageName = Pro.EvalMapBasicCommandEx("RasterTableInfo(" + lRaster.TableName + ",RASTER_TAB_INFO_IMAGE_NAME)");
			string coordSys = Pro.EvalMapBasicCommandEx("TableInfo(" + lRaster.TableName + ",TAB_INFO_COORDSYS_CLAUSE_WITHOUT_BOUNDS)");

			// Only these two raster handler names turn the processing pipeline on. With any other
			// handler every step is off and the image is passed through as is.
			if (handlerName == "MIRasterHandler.rha" || handlerName == "MIRasterHandlerGDAL.rha")
				layer.RasterProcessing.UsingMiRaster = true;
			else
				layer.RasterProcessing.UsingMiRaster = false;

			layer.RasterProcessing.ClipNulls = layer.RasterProcessing.UsingMiRaster;
			// NeedBounds follows ClipNulls, because only the clip step produces new bounds.
			layer.RasterProcessing.NeedBounds = layer.RasterProcessing.ClipNulls;
			layer.RasterProcessing.ReProject = layer.RasterProcessing.UsingMiRaster;
			layer.RasterProcessing.Render = layer.RasterProcessing.UsingMiRaster;
			layer.RasterProcessing.RasterHandler = handlerName;
			layer.RasterProcessing.CoordSys = coordSys;

			// An elevation source overrides clipping and reprojection, while NeedBounds and Render
			// keep the values derived above.
			if (source != null)
			{
				layer.RasterProcessing.ClipNulls = source.RasterProcessing.ClipNulls;
				layer.RasterProcessing.ReProject = source.RasterProcessing.ReProject;
			}


			// Tiled output is used only when a source is given and marked Tiled;
			// ConvertRasterToPng then stores the tile template on the source itself.
			if (!ConvertRasterToPng(model, layer.RasterProcessing, source, ds.TableAlias, cacheFolder, ds.TabFilePath, outputPng, source != null && source.Tiled, handle, out needsUpdate,
				    out bounds))
			{
				MessageBox.Show(string.Format(Resources.ProcessRaster_ErrorConvertingFile, ds.TabFilePath, outputPng), Resources.IDS_ADDIN_NAME);
			}

			layer.Height.Is3D = true;
			if (bounds != null)
				layer.Bounds = bounds;

			// For an untiled texture, the source records the PNG name and the table it came from.
			if (source != null && !source.Tiled)
			{
				var uri = layer.PrimaryDatasource.CachedDataFilePath;
				source.TextureUri = uri;
				source.TextureLocalSourceFile = layer.PrimaryDatasource.TabFilePath;
				source.TextureLocalSourceAlias = layer.PrimaryDatasource.TableAlias;
			}

			SetLayerStyles(null, lRaster, t, layer);

			// Adds an editable image coordinate system property whose starting value is -1.
			layer.Properties.Add(new LayerProperty { Key = "_imageCoordinateSystem", Value = "-1", OutputType = "number", InputType = "smallint", Prompt = Resources.Property_ImageCoordinateSystem_Prompt, HelpText = Resources.Property_ImageCoordinateSystem_HelpText });

			ProcessTableMetadata(t, layer);

			return layer;
		}

		/// <summary>
		/// Applies table metadata entries under the ThreeD key to the layer. Keys are split on
		/// backslashes with empty pieces dropped. For example, "\ThreeD\OverrideBounds" gives
		/// ["ThreeD", "OverrideBounds"] and is passed on with index 1.
		/// </summary>
		private static void ProcessTableMetadata(ITable table, LayerModel layer)
		{
			foreach (var kvp in table.Metadata)
			{
				var parts = kvp.Key.Split(new []{'\\'}, StringSplitOptions.RemoveEmptyEntries);
				if (parts.Length == 0)
					continue;
				if (parts[0] != "ThreeD")
					continue;
				ApplyPropertyFromMetadata(layer, 1, parts, kvp.Value);
			}
		}

		/// <summary>
		/// Acts only when the piece at index i is the last one and obj is a LayerModel; deeper keys
		/// and other targets are ignored. OverrideBounds is set only when value parses as a bool,
		/// in any letter case. BoundsOverride is stored as the raw string, and exceptions are
		/// swallowed.
		/// </summary>
		private static void ApplyPropertyFromMetadata(object obj, int i, string[] parts, string value)
		{
			try
			{
				if (parts.Length == i + 1)
				{
					if (obj is LayerModel lm)
					{
						if (parts[i] == "OverrideBounds")
						{
							if (bool.TryParse(value, out bool overrideBounds))
							{
								lm.OverrideBounds = overrideBounds;
							}
						}
						else if (parts[i] == "BoundsOverride")
						{
							lm.BoundsOverride = value;
						}
					}
				}
			}
			catch (Exception e)
			{
			}
		}

		/// <summary>
		/// Exports a host table to a GeoJSON file, or, in sequence mode, to just its features
		/// array. The export is skipped, with needsUpdate false, when the output is at least as new
		/// as the input. checkOnly reports staleness through needsUpdate without exporting. On
		/// failure the message is shown, the helper query is closed and false is returned.
		/// </summary>
		public static bool ExportToGeoJson(string alias, string inputFile, string outputFile, bool checkOnly, out bool needsUpdate, bool sequence = false)
		{
			needsUpdate = true;
			// If output file exists and is more recent than input file then do nothing
			if (File.Exists(inputFile) && File.Exists(outputFile))
			{
				if (File.GetLastWriteTime(outputFile) >= File.GetLastWriteTime(inputFile))
				{
					needsUpdate = false;
					return true;
				}
			}

			if (checkOnly)
				return true;

			try
			{
				// A hidden query copies every column plus an mi_id column holding the base table's
				// row id, so exported features carry that id. The query is named after the alias
				// with a "_hidden" prefix.
				var cmd1 = "Select BaseTableRowID(\"" + alias + "\") As \"mi_id\", " + alias + ".* From " + alias + " Into _hidden" + alias + " hide noselect";
				Pro.RunMapBasicCommandEx(cmd1);

				// Written with the OGR GeoJSON driver in UTF-8, overwriting any existing file, in
				// the same fixed coordinate system that AddDatasource sets.
				string cmd = "export _hidden" + alias + " into \"" + outputFile +
				             "\" Type \"OGR\" Driver \"GeoJson\" CharSet \"UTF-8\" overwrite CoordSys Earth Projection 1, 104";
				Pro.RunMapBasicCommandEx(cmd);
				try
				{
					// A failure to close the helper query is ignored, because the export has
					// already been written.
					var rc = "close table _hidden" + alias;
					Pro.RunMapBasicCommandEx(rc);
				}
				catch (Exception)
				{
					// ignored
				}

				// Sequence mode keeps only the text after "\"features\": " up to, but not
				// including, the last "}". Example: {"type":"FeatureCollection","features":
				// [{...}]} becomes [{...}]. If that exact text with a single space is not found,
				// the file stays whole.
				if (sequence)
				{
					if (File.Exists(outputFile))
					{
						var json = File.ReadAllText(outputFile);
						var sub = "\"features\": ";
						var start = json.IndexOf(sub, 0, StringComparison.InvariantCulture);
						if (start != -1)
						{
							start = start + sub.Length;
							int end = json.LastIndexOf('}');
							var mid = json.Substring(start, end - start);
							File.WriteAllText(outputFile,mid);
						}
					}
				}
				return true;
			}
			catch (Exception e)
			{
				MessageBox.Show(e.Message, Resources.IDS_ADDIN_NAME);
				try
				{
					var rc = "close table _hidden" + alias;
					Pro.RunMapBasicCommandEx(rc);
				}
				catch (Exception)
				{
					// ignored
				}
			}
			return false;
		}

		/// <summary>
		/// Creates a vector layer model for a display layer. It builds the datasource, exports the
		/// table to the model's cache location, and then fills height, styles, labels and a
		/// tooltip. With sequence set, it writes a bare features array with a .json extension and
		/// clears OutputGeoJson. Returns null when the export fails or anything throws.
		/// </summary>
		public static LayerModel AddGeoJsonLayer(IMap map, List<ILayer> layers, IDisplayLayer lobj, MapVisualizationModel model, string layerType = "GeoJsonLayer", bool sequence = false)
		{
			try
			{
				var pro = Pro;


				// Default name, used if reading the layer's names throws.
				string name = "GeoJsonLayer";
				try
				{
					name = string.IsNullOrEmpty(lobj.FriendlyName)
						? lobj.TableName
						: lobj.FriendlyName;
				}
				catch
				{
					// ignored
				}

				LayerModel model1 = new LayerModel
				{
					ThreeDLayerType = layerType,
					Name = name,
					OutputGeoJson = !sequence
				};
				// Falls back to a hidden table of that name, so layers over hidden tables also
				// resolve.
				var t = pro.Catalog.Tables[lobj.TableName] ?? Pro.Catalog.HiddenTable(lobj.TableName);

				var ds = AddDatasource(map, t, Path.GetDirectoryName(model.ModelFile));
				if (sequence)
					ds.CachedDataFilePath = Path.ChangeExtension(ds.CachedDataFilePath, ".json");
				model1.PrimaryDatasource = ds;
				// Height starts absolute and not draped; UpdateLayerModel may switch 2D layers to
				// draping when the model has elevation sources.
				model1.Height.Is3D = ds.Is3D;
				model1.Height.Absolute = true;
				model1.Height.Drape = false;
				model1.Height.RelativeToTerrain = false;

				bool needsUpdate = false;
				var sourceFile = ds.TabFilePath;
				// TabFilePath is stored relative to the model folder, so it is resolved against
				// that folder before its time is compared.
				if (!Path.IsPathRooted(sourceFile))
				{
					sourceFile = Path.Combine(Path.GetDirectoryName(model.ModelFile) ?? string.Empty, sourceFile);
				}

				if (ds.CachedDataFilePath != null)
				{
					// The cached output lives under model.CacheLocation with the datasource's
					// cache name.
					var targetFile = Path.Combine(model.CacheLocation, ds.CachedDataFilePath);
					if (!ExportToGeoJson(ds.TableAlias, sourceFile,targetFile, false, out needsUpdate, sequence))
					{
						MessageBox.Show(string.Format(Resources.ProcessRaster_ErrorConvertingFile, ds.TabFilePath,
							targetFile), Resources.IDS_ADDIN_NAME);
						return null;
					}
				}

				// Order matters here: SetHeight decides Extrude, which SetLayerStyles reads to
				// turn unfilled areas into wireframes.
				SetHeight(layers, lobj, t, model1);

				SetLayerStyles(layers, lobj, t, model1);

				SetLayerBehavior(layers, lobj, t, model1);

				SetLabelProperties(layers, lobj, t, model1);

				// The tooltip lists each table column that appears as a token in the label
				// expression, in table column order; a column used twice appears twice. Example:
				// label Name + " " + Pop on layer Roads gives "<u>Roads</u><br/><b>Name</b>:
				// ${object.properties.Name}<br/><b>Pop</b>: ${object.properties.Pop}".
				if (!string.IsNullOrEmpty(lobj.LabelProperties.Expression))
				{
					List<string> expressionColumns = new List<string>();
					string expression = lobj.LabelProperties.Expression;
					List<string> columns = new List<string>();
					foreach (var column in t.Columns)
					{
						columns.Add(column.Name);
					}

					var parts = expression.Split(new[]
						{
							'(', ')', '[', ']', ',', ' ', '\t', '\r', '\n', '.', '+', '-', '=', '/', '*', '&', '%', '@', '!', '^', '%'
						}
						, StringSplitOptions.RemoveEmptyEntries);

					foreach (var column in columns)
					{
						foreach (var part in parts)
						{
							if (string.Compare(part, column, StringComparison.CurrentCultureIgnoreCase) == 0)
								expressionColumns.Add(column);
						}
					}

					var toolTipHtml = $"<u>{model1.Name}</u>";
					foreach (var columnName in expressionColumns)
					{
						// The doubled braces emit a literal ${...} placeholder, which is filled
						// later from the picked object's properties.
						toolTipHtml += $"<br/><b>{columnName}</b>: ${{object.properties.{columnName}}}";
					}

					model1.ToolTipHtml = toolTipHtml;
				}

				return model1;
			}
			catch (Exception)
			{
			}

			return null;
		}

		public static void SetLayerBehavior(List<ILayer> layers, IDisplayLayer lobj, ITable table, LayerModel layer)
		{
		}

		/// <summary>
		/// Turns a MapBasic label expression into JavaScript over a feature f. chr$(13) and
		/// chr$(10), in three spellings, become '\n'; each table column found as a token is
		/// rewritten to f.properties.&lt;column&gt;; and the result is wrapped in String(...).
		/// Example: Name + Chr$(13) + Pop gives String(f.properties.Name + '\n' +
		/// f.properties.Pop). With a null table only the character replacements happen, and a null
		/// expression returns null.
		/// </summary>
		public static string MapBasicToJavaScriptExpression(ITable table, string mbExpression)
		{
			if (mbExpression == null)
				return null;

			string jsExpression = mbExpression.Replace("chr$(13)", "'\\n'");
			jsExpression = jsExpression.Replace("CHR$(13)", "'\\n'");
			jsExpression = jsExpression.Replace("Chr$(13)", "'\\n'");
			jsExpression = jsExpression.Replace("chr$(10)", "'\\n'");
			jsExpression = jsExpression.Replace("CHR$(10)", "'\\n'");
			jsExpression = jsExpression.Replace("Chr$(10)", "'\\n'");

			if (table != null)
			{
				var columns = new List<string>();
				foreach (var column in table.Columns)
				{
					columns.Add(column.Name);
				}

				var parts = jsExpression.Split(new[]
					{
						'(', ')', '[', ']', ',', ' ', '\t', '\r', '\n', '.', '+', '-', '=', '/', '*', '&', '%', '@', '!', '^', '%'
					}
					, StringSplitOptions.RemoveEmptyEntries);

				foreach (var column in columns)
				{
					foreach (var part in parts)
					{
						if (string.Compare(part, column, StringComparison.CurrentCultureIgnoreCase) == 0)
						{
							// The lookarounds rewrite only whole names that are not preceded by a
							// word character or a dot, so an existing f.properties.X is not
							// rewritten again. break stops at the first matching token, because
							// one Regex.Replace covers every occurrence.
							jsExpression = Regex.Replace(jsExpression, $@"(?<![\w.]){Regex.Escape(column)}(?!\w)", m => $"f.properties.{column}");
							break;
						}
					}
				}

				// Wrapping in String(...) makes the label text even when the expression yields a
				// number.
				jsExpression = $"String({jsExpression})";
			}

			return jsExpression;
		}

		/// <summary>
		/// Copies the layer's label settings into layer.LabelProperties. These are the expression,
		/// the font and halo, the opacity, and the position with its alignment, anchor and offsets,
		/// followed by the remaining flags one to one. A null lobj leaves everything unchanged.
		/// </summary>
		public static void SetLabelProperties(List<ILayer> layers, IDisplayLayer lobj, ITable table, LayerModel layer)
		{
			if (lobj == null)
				return;

			if (lobj.LabelProperties?.Expression != null)
			{
				layer.LabelProperties.LabelExpression = MapBasicToJavaScriptExpression(table, lobj.LabelProperties?.Expression);
			}

			if (lobj.LabelProperties != null)
			{
				string fontClause = lobj.LabelProperties.StyleOverride?.FontClause;

				// ParseFontClause returns a default font when the clause is null or cannot be
				// parsed.
				layer.LabelProperties.LabelFont = ParseFontClause(fontClause);

				// When the numeric style has bit 256 set, the halo is turned on with the font
				// background as its color, and the background fill is dropped. Halo is set false
				// only when Style is not a number; a numeric style without the bit leaves Halo as
				// it was.
				if (int.TryParse(layer.LabelProperties.LabelFont.Style, out int style))
				{
					if ((style & 256) != 0)
					{
						// MB Font Halo = 256
						layer.LabelProperties.Halo = true;
						layer.LabelProperties.HaloColor = layer.LabelProperties.LabelFont.BackgroundColor;
						layer.LabelProperties.LabelFont.BackgroundColorSelected = false;
					}
				}
				else
				{
					layer.LabelProperties.Halo = false;
				}

			}

			if (lobj.LabelProperties != null)
			{
				// Translucency is a percentage: 30 gives opacity (100 - 30) / 100 = 0.7. Results
				// at or below zero are not divided, so 100 gives 0.
				var opacity = (double) (100 - lobj.LabelProperties.Translucency);
				if (opacity > 0)
					opacity = opacity / 100;
				layer.LabelProperties.Opacity = opacity;
			}

			if (lobj.LabelProperties != null)
			{
				// The cast keeps the host position's numeric value.
				layer.LabelProperties.Position = (LabelProperties.LabelPosition)lobj.LabelProperties.LabelPosition;
				// Top, TopLeft and TopRight align to the top baseline, the three bottom positions
				// align to the bottom, and every other position aligns to the center.
				layer.LabelProperties.LableAlignmentBaseLineLabel =
					layer.LabelProperties.Position == LabelProperties.LabelPosition.Top ||
					layer.LabelProperties.Position == LabelProperties.LabelPosition.TopRight ||
					layer.LabelProperties.Position == LabelProperties.LabelPosition.TopLeft ? LabelProperties.AlignmentBaseLine.Top :
					layer.LabelProperties.Position == LabelProperties.LabelPosition.Bottom ||
					layer.LabelProperties.Position == LabelProperties.LabelPosition.BottomLeft ||
					layer.LabelProperties.Position == LabelProperties.LabelPosition.BottomRight ? LabelProperties.AlignmentBaseLine.Bottom :
					LabelProperties.AlignmentBaseLine.Center;
				// Left positions end the text at the point, right positions start it there, and
				// Top, Center and Bottom are centered.
				layer.LabelProperties.LabelAnchor =
					layer.LabelProperties.Position == LabelProperties.LabelPosition.Top ||
					layer.LabelProperties.Position == LabelProperties.LabelPosition.Center ||
					layer.LabelProperties.Position == LabelProperties.LabelPosition.Bottom ? LabelProperties.Anchor.Middle :
					layer.LabelProperties.Position == LabelProperties.LabelPosition.TopLeft ||
					layer.LabelProperties.Position == LabelProperties.LabelPosition.Left ||
					layer.LabelProperties.Position == LabelProperties.LabelPosition.BottomLeft ? LabelProperties.Anchor.End :
					LabelProperties.Anchor.Start;
				// Offsets point away from the point: positive X goes right and negative Y goes up.
				// Example: LabelOffset 4 at TopRight gives (4, -4), and at Left it gives (-4, 0).
				// Center and any other position give (0, 0).
				if (layer.LabelProperties.Position == LabelProperties.LabelPosition.TopRight)
				{
					layer.LabelProperties.LabelOffsetX = lobj.LabelProperties.LabelOffset;
					layer.LabelProperties.LabelOffsetY = -lobj.LabelProperties.LabelOffset;
				}
				else if (layer.LabelProperties.Position == LabelProperties.LabelPosition.Right)
				{
					layer.LabelProperties.LabelOffsetX = lobj.LabelProperties.LabelOffset;
					layer.LabelProperties.LabelOffsetY = 0;
				}
				else if (layer.LabelProperties.Position == LabelProperties.LabelPosition.BottomRight)
				{
					layer.LabelProperties.LabelOffsetX = lobj.LabelProperties.LabelOffset;
					layer.LabelProperties.LabelOffsetY = lobj.LabelProperties.LabelOffset;
				}
				else if (layer.LabelProperties.Position == LabelProperties.LabelPosition.Bottom)
				{
					layer.LabelProperties.LabelOffsetX = 0;
					layer.LabelProperties.LabelOffsetY = lobj.LabelProperties.LabelOffset;
				}
				else if (layer.LabelProperties.Position == LabelProperties.LabelPosition.BottomLeft)
				{
					layer.LabelProperties.LabelOffsetX = -lobj.LabelProperties.LabelOffset;
					layer.LabelProperties.LabelOffsetY = lobj.LabelProperties.LabelOffset;
				}
				else if (layer.LabelProperties.Position == LabelProperties.LabelPosition.Left)
				{
					layer.LabelProperties.LabelOffsetX = -lobj.LabelProperties.LabelOffset;
					layer.LabelProperties.LabelOffsetY = 0;
				}
				else if (layer.LabelProperties.Position == LabelProperties.LabelPosition.TopLeft)
				{
					layer.LabelProperties.LabelOffsetX = -lobj.LabelProperties.LabelOffset;
					layer.LabelProperties.LabelOffsetY = -lobj.LabelProperties.LabelOffset;
				}
				else if (layer.LabelProperties.Position == LabelProperties.LabelPosition.Top)
				{
					layer.LabelProperties.LabelOffsetX = 0;
					layer.LabelProperties.LabelOffsetY = -lobj.LabelProperties.LabelOffset;
				}
				else
				{
					layer.LabelProperties.LabelOffsetX = 0;
					layer.LabelProperties.LabelOffsetY = 0;
				}

				layer.LabelProperties.LabelLines = lobj.LabelProperties.LabelLines;
				// Rotation is reset to 0 rather than copied from the layer.
				layer.LabelProperties.Rotation = 0;

				layer.LabelProperties.AutoLabel = lobj.Autolabel;

				layer.LabelProperties.Abbreviation = lobj.LabelProperties.Abbreviation;
				layer.LabelProperties.AllowCallouts = lobj.LabelProperties.AllowCallouts;
				layer.LabelProperties.AllowDuplicates = lobj.LabelProperties.AllowDuplicates;
				layer.LabelProperties.AllowOverlap = lobj.LabelProperties.AllowOverlap;
				layer.LabelProperties.AutoPosition = lobj.LabelProperties.AutoPosition;
				layer.LabelProperties.AutoSizes = lobj.LabelProperties.AutoSizes;
				layer.LabelProperties.LabelCurvedBestPosition = lobj.LabelProperties.LabelCurvedBestPosition;
				layer.LabelProperties.LabelCurvedFallback = lobj.LabelProperties.LabelCurvedFallback;
				layer.LabelProperties.LabelCurvedOverhangPercentage = lobj.LabelProperties.LabelCurvedOverhangPercentage;
				layer.LabelProperties.LabelOrientation = lobj.LabelProperties.LabelOrientation;
				layer.LabelProperties.MaxLabelCount = lobj.LabelProperties.MaxLabelCount;
				layer.LabelProperties.PartialLableObjects = lobj.LabelProperties.PartialLableObjects;
				layer.LabelProperties.PositionRetry = lobj.LabelProperties.PositionRetry;
				layer.LabelProperties.SuppressIfNoFit = lobj.LabelProperties.SuppressIfNoFit;

			}
		}

		/// <summary>
		/// Resets height to absolute, unextruded and scale 1. For area datasets only, it then
		/// extrudes by a column named like a height: a name containing "height" or "elevation", or
		/// exactly "z", case-insensitively. The last such column in table order wins, so columns
		/// "base_elevation" then "height" give f.properties.height. A layer without a datasource
		/// returns after the reset.
		/// </summary>
		public static void SetHeight(List<ILayer> layers, IDisplayLayer lobj, ITable table, LayerModel layer)
		{
			layer.Height.Extrude = false;
			layer.Height.Absolute = true;
			layer.Height.HeightScale = 1;
			if (layer.PrimaryDatasource?.DominantObjectType.ToLower() != "area")
				return;

			foreach (var c in table.Columns)
			{
				if (c.Name.ToLower().Contains("height"))
				{
					layer.Height.HeightExpression = "f.properties." + c.
						Name;
					layer.Height.Extrude = true;
				}
				else if (c.Name.ToLower().Contains("elevation"))
				{
					layer.Height.HeightExpression = "f.properties." + c.
						Name;
					layer.Height.Extrude = true;
				}
				else if (c.Name.ToLower().Equals("z"))
				{
					layer.Height.HeightExpression = "f.properties." + c.
						Name;
					layer.Height.Extrude = true;
				}
			}
		}

		/// <summary>
		/// Fills layerModel.Style from the host layer's display settings. Image, tile and grid
		/// layers get raster adjustments. Other layers get vector styles chosen by the table's
		/// dominant object type: a symbol for points, brush and pen for areas and pen for lines,
		/// followed by the layer's themes. Vector layers other than column and scenegraph layers
		/// also get user-editable scale, unit and billboard properties.
		/// </summary>
		public static void SetLayerStyles(List<ILayer> layers, ILayer layer, ITable table, LayerModel layerModel)
		{
			//styles
			var pro = Pro;

			LayerStyle style = layerModel.Style;

			layerModel.Selectable = layer.Selectable;
			style.Visible = layer.Visible;

			// scale ranges
			style.ZoomUnit = layer.DisplayProperties.ZoomRange.Unit.ToString();
			style.MinZoom = layer.DisplayProperties.ZoomRange.MinZoom;
			style.MaxZoom = layer.DisplayProperties.ZoomRange.MaxZoom;
			// A zoom range whose minimum is not below its maximum, such as 0 and 0, is flagged as
			// ZoomLayered.
			style.ZoomLayered = style.MinZoom >= style.MaxZoom;

			if (layer.Type == LayerType.Image || layer.Type == LayerType.TileServer || layer.Type == LayerType.Grid)
			{
				style.StyleType = "Raster";
				if (layer.DisplayProperties is IRasterLayerDisplayProperties rasterDisplayProperties)
				{
					style.Brightness = rasterDisplayProperties.Brightness;
					style.Contrast = rasterDisplayProperties.Contrast;
					style.Grayscale = rasterDisplayProperties.Grayscale;
					// Same translucency rule as for labels: 25 gives 0.75, and 100 gives 0.
					var opacity = (double) (100 - rasterDisplayProperties.Translucency);
					if (opacity > 0)
						opacity = opacity / 100;
					style.Opacity = opacity;
				}
			}

			else
			{
				style.StyleType = "Vector";
				if (layer.DisplayProperties is IDisplayLayerDisplayProperties vectorDisplayProperties)
				{
					var dominantObjectType = table.DominantObjectType;

					// An unknown object type is requested from the host. If that request fails, no
					// point, area or line style is applied.
					if (dominantObjectType == DominantObjectType.Undetermined ||
					    dominantObjectType == DominantObjectType.NONE)
					{
						try
						{
							dominantObjectType = (DominantObjectType) int.Parse(pro.EvalMapBasicCommandEx("TableInfo(" + table.Alias + ", TAB_INFO_DOMINANT_OBJECT_TYPE)"));
						}
						catch (Exception)
						{

						}
					}

					var opacity = (double) (100 - vectorDisplayProperties.Translucency);
					if (opacity > 0)
						opacity = opacity / 100;
					style.Opacity = opacity;

					if (dominantObjectType == DominantObjectType.Point)
					{
						// The override clause is used as is when the layer overrides style with
						// anything other than this exact literal, or when the display mode is
						// neither override kind. For OverrideThemes, or an override equal to the
						// literal, the symbol of the first table row is fetched instead; if that
						// fetch fails, the clause keeps its earlier value.
						var useGlobal = false;
						var symbolStyle = vectorDisplayProperties.StyleOverride.SymbolClause;
						if (vectorDisplayProperties.LayerDisplayMode == DisplayMode.OverrideStyle &&
						    symbolStyle != "Global Symbol (34, 12637695, 10)")
						{
							useGlobal = true;
						}

						if (vectorDisplayProperties.LayerDisplayMode == DisplayMode.OverrideThemes ||
						    (vectorDisplayProperties.LayerDisplayMode == DisplayMode.OverrideStyle && useGlobal == false))
						{
							{
								try
								{
									// Get default symbol
									pro.RunMapBasicCommandEx("fetch first from " + layer.TableName);
									symbolStyle =
										pro.EvalMapBasicCommandEx("ObjectInfo(" + layer.TableName + ".obj, OBJ_INFO_SYMBOL)");
								}
								catch (Exception)
								{
								}
							}
						}

						try
						{
							var shape = "";
							var type = "";
							var style1 = "";
							var fillColor = "";
							double size = 10;
							double rotationAngle = 0;
							bool customSymbol = false;
							string customSymbolName = "";
							// SymbolClause keeps the raw clause text while the parsed pieces fill
							// the symbol fields. Every point also gets a black outline of
							// thickness 1 and is filled.
							style.SymbolClause = symbolStyle;
							var imageSize = new Size(0, 0);
							ParseSymbolClause(symbolStyle, ref type, ref shape, ref fillColor,
								ref style1, ref size, ref rotationAngle, ref customSymbol, ref customSymbolName, ref imageSize);

							style.CustomSymbolImageSize = imageSize;
							style.CustomSymbolName = customSymbolName;
							style.CustomSymbol = customSymbol;
							style.SymbolShape = shape;
							style.SymbolType = type;
							style.FillColor = fillColor;
							style.SymbolSize = size;
							style.SymbolRotation = rotationAngle;
							style.SymbolStyle = style1;
							style.Stroked = true;
							style.LineColor = "0,0,0";
							style.LineThickness = 1;
							style.Filled = true;
						}
						catch
						{
						}

						// Column and scenegraph layers skip these point sizing properties.
						if (!(layerModel.ThreeDLayerType.ToLower() == "columnlayer" || layerModel.ThreeDLayerType.ToLower() == "scenegraphlayer"))
						{
							layerModel.Properties.Add(new LayerProperty { Key = "iconSizeScale", Value = "1", OutputType = "number", InputType = "float", Prompt = Resources.Property_IconSizeScale_Prompt, HelpText = Resources.Property_IconSizeScale_HelpText });
							layerModel.Properties.Add(new LayerProperty { Key = "iconSizeUnits", Value = "pixels", OutputType = "string", InputType = "list", Prompt = Resources.Property_IconSizeUnits_Prompt, HelpText = Resources.Property_IconSizeUnits_HelpText, Choices = new List<string>{"meters", "common", "pixels"} });
							layerModel.Properties.Add(new LayerProperty { Key = "iconBillboard", Value = "true", OutputType = "bool", InputType = "logical", Prompt = Resources.Property_IconBillboard_Prompt, HelpText = Resources.Property_IconBillboard_HelpText });
							layerModel.Properties.Add(new LayerProperty { Key = "pointRadiusScale", Value = "1", OutputType = "number", InputType = "float", Prompt = Resources.Property_PointRadiusScale_Prompt, HelpText = Resources.Property_PointRadiusScale_HelpText });
							layerModel.Properties.Add(new LayerProperty { Key = "pointRadiusUnits", Value = "pixels", OutputType = "string", InputType = "list", Prompt = Resources.Property_PointRadiusUnits_Prompt, HelpText = Resources.Property_PointRadiusUnits_HelpText, Choices = new List<string>{"meters", "common", "pixels"} });
							layerModel.Properties.Add(new LayerProperty { Key = "pointBillboard", Value = "false", OutputType = "bool", InputType = "logical", Prompt = Resources.Property_PointBillboard_Prompt, HelpText = Resources.Property_PointBillboard_HelpText });
							layerModel.Properties.Add(new LayerProperty { Key = "textSizeScale", Value = "1", OutputType = "number", InputType = "float", Prompt = Resources.Property_TextSizeScale_Prompt, HelpText = Resources.Property_TextSizeScale_HelpText });
							layerModel.Properties.Add(new LayerProperty { Key = "textSizeUnits", Value = "pixels", OutputType = "string", InputType = "list", Prompt = Resources.Property_TextSizeUnits_Prompt, HelpText = Resources.Property_TextSizeUnits_HelpText, Choices = new List<string>{"meters", "common", "pixels"} });
							layerModel.Properties.Add(new LayerProperty { Key = "textBillboard", Value = "true", OutputType = "bool", InputType = "logical", Prompt = Resources.Property_TextBillboard_Prompt, HelpText = Resources.Property_TextBillboard_HelpText });
						}
					}

					if (dominantObjectType == DominantObjectType.Area) // polygon
					{
						bool useGlobal = false;
						var brushStyle = vectorDisplayProperties.StyleOverride.BrushClause;
						// The same choice between the override clause and the first row's style,
						// here for the brush; the literal is compared as an exact string.
						if (vectorDisplayProperties.LayerDisplayMode == DisplayMode.OverrideStyle && brushStyle != "Global Brush (2,16777215,16777215")
						{
							useGlobal = true;
						}

						if (vectorDisplayProperties.LayerDisplayMode == DisplayMode.OverrideThemes ||
						    (vectorDisplayProperties.LayerDisplayMode == DisplayMode.OverrideStyle && useGlobal == false))
						{
							{
								try
								{
									// Get default symbol
									pro.RunMapBasicCommandEx("fetch first from " + layer.TableName);
									brushStyle =
										pro.EvalMapBasicCommandEx("ObjectInfo(" + layer.TableName + ".obj, OBJ_INFO_BRUSH)");
								}
								catch (Exception)
								{
								}
							}
						}

						try
						{
							bool filled = true;
							bool stroked = true;
							var fillPattern = "2";
							var fillColor = "255,255,255";
							var fillBackgroundColor = "0,0,0";

							ParseBrushClause(brushStyle, ref filled, ref stroked, ref fillPattern, ref fillColor, ref fillBackgroundColor);

							style.FillPattern = fillPattern;
							style.Filled = filled;
							style.Stroked = stroked;
							style.FillColor = fillColor;
							style.FillBackgroundColor = fillBackgroundColor;

							// An unfilled area that is extruded is drawn as a wireframe; this
							// relies on SetHeight having run before this method.
							if (!style.Filled && layerModel.Height.Extrude)
								style.Wireframe = true;
						}
						catch
						{

						}
					}

					if (dominantObjectType == DominantObjectType.Area) // polygon
					{
						bool useGlobal = false;
						// Area outlines use the pen, chosen with the same override rule and a pen
						// literal.
						var penStyle = vectorDisplayProperties.StyleOverride.PenClause;
						if (vectorDisplayProperties.LayerDisplayMode == DisplayMode.OverrideStyle && penStyle != "Global Line (1,2,2105599)")
						{
							useGlobal = true;
						}

						if (vectorDisplayProperties.LayerDisplayMode == DisplayMode.OverrideThemes ||
						    (vectorDisplayProperties.LayerDisplayMode == DisplayMode.OverrideStyle && useGlobal == false))
						{
							{
								try
								{
									// Get default symbol
									pro.RunMapBasicCommandEx("fetch first from " + layer.TableName);
									penStyle =
										pro.EvalMapBasicCommandEx("ObjectInfo(" + layer.TableName + ".obj, OBJ_INFO_PEN)");
								}
								catch (Exception)
								{
								}
							}
						}

						try
						{
							var pattern = "2";
							bool stroked = true;
							var color = "0,0,0";
							double thickness = 1;

							ParsePenOrLineClause(penStyle, ref pattern, ref stroked, ref color, ref thickness);

							style.LinePattern = pattern;
							style.Stroked = stroked;
							style.LineColor = color;
							style.LineThickness = thickness;
						}
						catch
						{
						}
					}

					if (dominantObjectType == DominantObjectType.Line) // polyline
					{
						bool useGlobal = false;
						// Lines read OBJ_INFO_PEN from the first row when the override rule calls
						// for the row's style.
						var lineStyle = vectorDisplayProperties.StyleOverride.LineClause;
						if (vectorDisplayProperties.LayerDisplayMode == DisplayMode.OverrideStyle && lineStyle != "Global Pen (1,2,2105599)")
						{
							useGlobal = true;
						}

						if (vectorDisplayProperties.LayerDisplayMode == DisplayMode.OverrideThemes ||
						    (vectorDisplayProperties.LayerDisplayMode == DisplayMode.OverrideStyle && useGlobal == false))
						{
							{
								try
								{
									// Get default symbol
									pro.RunMapBasicCommandEx("fetch first from " + layer.TableName);
									lineStyle =
										pro.EvalMapBasicCommandEx("ObjectInfo(" + layer.TableName +
										                          ".obj, OBJ_INFO_PEN)");
								}
								catch (Exception)
								{
								}
							}
						}

						try
						{
							var pattern = "2";
							bool stroked = true;
							var color = "0,0,0";
							double thickness = 1;

							ParsePenOrLineClause(lineStyle, ref pattern, ref stroked, ref color, ref thickness);

							style.LinePattern = pattern;
							style.Stroked = stroked;
							style.LineColor = color;
							style.LineThickness = thickness;
						}
						catch
						{
						}
					}

					// lineBillboard defaults to true only for datasets with Z values.
					if (!(layerModel.ThreeDLayerType.ToLower() == "columnlayer" || layerModel.ThreeDLayerType.ToLower() == "scenegraphlayer"))
					{
						layerModel.Properties.Add(new LayerProperty { Key = "lineWidthScale", Value = "1", OutputType = "number", InputType = "float", Prompt = Resources.Property_LineWidthScale_Prompt, HelpText = Resources.Property_LineWidthScale_HelpText });
						layerModel.Properties.Add(new LayerProperty { Key = "lineWidthUnits", Value = "pixels", OutputType = "string", InputType = "list", Prompt = Resources.Property_LineWidthUnits_Prompt, HelpText = Resources.Property_LineWidthUnits_HelpText, Choices = new List<string>{"meters", "common", "pixels"} });
						layerModel.Properties.Add(new LayerProperty { Key = "lineWidthMinPixels", Value = "1", OutputType = "number", InputType = "smallint", Prompt = Resources.Property_LineWidthMinPixels_Prompt, HelpText = Resources.Property_LineWidthMinPixels_HelpText });
						layerModel.Properties.Add(new LayerProperty { Key = "lineBillboard", Value = layerModel.PrimaryDatasource.Is3D ? "true" : "false", OutputType = "bool", InputType = "logical", Prompt = Resources.Property_LineBillboard_Prompt, HelpText = Resources.Property_LineBillboard_HelpText});
						layerModel.Properties.Add(new LayerProperty { Key = "_full3d", Value = "true", OutputType = "bool", InputType = "logical", Prompt = Resources.Property_Full3D_Prompt, HelpText = Resources.Property_Full3D_HelpText});
					}

					// ProcessThemes does nothing when layers is null.
					ProcessThemes(layers, layer, table, layerModel);
				}
			}
		}

		/// <summary>
		/// Reads the pixel size of an image file; any failure to load it gives 0 by 0.
		/// </summary>
		private static Size GetImageSize(string filename)
		{
			try
			{
				using (var bitmap = new System.Drawing.Bitmap(filename))
				{
					return new Size(bitmap.Width, bitmap.Height);
				}
			}
			catch (Exception)
			{
				return new Size(0, 0);
			}
		}

		/// <summary>
		/// Parses a Font clause, with or without "Global", that has five values (name, style, size,
		/// foreground, background) or four (no background). Example: Font
		/// ("Arial",256,12,255,16777215) gives name Arial, style "256", size "12", foreground
		/// "0,0,255" and background "255,255,255". Colors are packed RGB integers. Input that does
		/// not match, or that fails to parse, returns the font with only its border fields cleared.
		/// </summary>
		public static LabelFont ParseFontClause(string fontClause)
		{
			LabelFont labelFont = new LabelFont();

			try
			{
				// "Font (\"Arial\", 0, 16, 0, 0)"
				// "Font (\"Arial\", 0, 17, 0, 0) Transparent"
				labelFont.BorderColor = "";
				labelFont.BorderColorSelected = false;

				string[] parts;
				if (fontClause.TryParseExact("Global Font ({0},{1},{2},{3},{4})", out parts, true) ||
				    fontClause.TryParseExact("Font ({0},{1},{2},{3},{4})", out parts, true))
				{
					labelFont.Name = parts[0].Replace("\"", "");
					labelFont.Size = parts[2];
					labelFont.Style = parts[1];

					var c1 = System.Drawing.Color.LightBlue;
					c1 = System.Drawing.Color.FromArgb(int.Parse(parts[3]));
					labelFont.ForegroundColor = $"{c1.R},{c1.G},{c1.B}";
					c1 = System.Drawing.Color.FromArgb(int.Parse(parts[4]));
					labelFont.BackgroundColor = $"{c1.R},{c1.G},{c1.B}";
					labelFont.BackgroundColorSelected = true;
					return labelFont;
				}

				if (fontClause.TryParseExact("Global Font ({0},{1},{2},{3})", out parts, true) ||
				    fontClause.TryParseExact("Font ({0},{1},{2},{3})", out parts, true))
				{
					labelFont.Name = parts[0].Replace("\"", "");
					labelFont.Size = parts[2];
					labelFont.Style = parts[1];

					var c1 = System.Drawing.Color.LightBlue;
					c1 = System.Drawing.Color.FromArgb(int.Parse(parts[3]));
					labelFont.ForegroundColor = $"{c1.R},{c1.G},{c1.B}";
					labelFont.BackgroundColor = "";
					labelFont.BackgroundColorSelected = false;
					return labelFont;
				}

				return labelFont;
			}
			catch
			{
			}

			return labelFont;
		}


		/// <summary>
		/// Rewrites a Symbol clause with a new color and size, keeping its shape, font, style,
		/// rotation and any Global prefix. fillColor is "R,G,B", and with alpha 0 it packs to a
		/// plain RGB integer, so "255,0,0" gives 16711680. Example: "Symbol (35, 255, 12)" with
		/// "255,0,0" and size 14 gives "Symbol (35, 16711680, 14)". A clause that matches no
		/// pattern, or a fillColor that fails to parse, returns the clause unchanged apart from
		/// trimming.
		/// </summary>
		public static string ReplaceSymbolClause(string symbolClause, string fillColor, double size)
		{
			//Symbol ( id, color, size )
			//Symbol ( id, color, size, "symbolfont", style, rotation )
			//{ Symbol ( codeval [,"fontname" [,style [,pointsize [ ,rotation ] ] ] ] )| Symbol ( "customsym" [,pointsize [ ,color ] ] ) } [ ,...n ]
			//Global Symbol
			try
			{
				var fillComponents = fillColor.Split(',');
				var color = System.Drawing.Color.FromArgb(0, int.Parse(fillComponents[0].Trim()),
					int.Parse(fillComponents[1].Trim()), int.Parse(fillComponents[2].Trim()));

				symbolClause = symbolClause == null ? "" : symbolClause.Trim();
				var prefix = "";
				if (symbolClause.StartsWith("Global"))
				{
					prefix = "Global Symbol ";
				}
				else
				{
					prefix = "Symbol ";
				}

				string[] parts;
				if (symbolClause.TryParseExact("Global Symbol ({0}, {1}, {2})", out parts, true) ||
				    symbolClause.TryParseExact("Symbol ({0}, {1}, {2})", out parts, true))
				{
					// Size is formatted invariantly, so 12.5 is written as "12.5" in every
					// culture.
					return FormattableString.Invariant($"{prefix}({parts[0]}, {color.ToArgb()}, {size})");
				}

				if (symbolClause.TryParseExact("Symbol ({0},{1},{2},\"{3}\",{4},{5})", out parts, true))
				{
					return FormattableString.Invariant($"{prefix}({parts[0]},{color.ToArgb()},{size},\"{parts[3]}\",{parts[4]},{parts[5]})");
				}

				if (symbolClause.TryParseExact("Global Symbol (\"{0}\",{1},{2},{3})", out parts, true)
				    || symbolClause.TryParseExact("Symbol (\"{0}\",{1},{2},{3})", out parts,
					    true))
				{
					return FormattableString.Invariant($"{prefix}(\"{parts[0]}\",{color.ToArgb()},{size},{parts[3]})");
				}

				if (symbolClause.TryParseExact("Symbol ({0},{1},{2})", out parts, true))
				{
					return FormattableString.Invariant($"{prefix}({parts[0]},{color.ToArgb()},{size})");
				}
			}
			catch
			{
			}

			return symbolClause;
		}

		/// <summary>
		/// Splits a Symbol clause into the style fields used for drawing. Built-in symbols become
		/// shape "TeltaTro3:&lt;code&gt;". Font symbols become "&lt;font&gt;:&lt;code&gt;" and also
		/// carry style and rotation. Quoted names are custom image symbols. Colors are packed RGB,
		/// so "Symbol (35, 255, 12)" gives fill "0,0,255" and size 12. Any other clause falls back
		/// to a blue circle, and a parse error keeps the fields filled so far.
		/// </summary>
		public static void ParseSymbolClause(string symbolClause, ref string type, ref string shape, ref string fillColor, ref string style, ref double size,
			ref double rotation, ref bool customSymbol, ref string customSymbolName, ref Size customSymbolSize)
		{
			try
			{
				customSymbol = false;
				// "Global Symbol (39, 255, 14)"
				// "Global Symbol (\"Wingdings\", 255, 20, 34)"
				// "Global Symbol ("wingdings 3.mbfnt",255,21,-1936788224)"
				// "Symbol (28, 255, 9, 'Arial Bold', 0, 0)"
				symbolClause = symbolClause.Trim();
				System.Drawing.Color c1;
				string[] parts;
				if (symbolClause.TryParseExact("Global Symbol ({0}, {1}, {2})", out parts, true) ||
				    symbolClause.TryParseExact("Symbol ({0}, {1}, {2})", out parts, true))
				{
					int colorNumber = int.Parse(parts[1]);
					shape = $"TeltaTro3:{parts[0]}";
					type = "icon";
					c1 = System.Drawing.Color.FromArgb(colorNumber);
					fillColor = $"{c1.R},{c1.G},{c1.B}";
					size = double.Parse(parts[2]);
				}
				else if (symbolClause.TryParseExact("Symbol ({0},{1},{2},\"{3}\",{4},{5})", out parts, true))
				{
					int colorNumber = int.Parse(parts[1]);
					shape = $"{parts[3]}:{parts[0]}";
					type = "icon";
					c1 = System.Drawing.Color.FromArgb(colorNumber);
					fillColor = $"{c1.R},{c1.G},{c1.B}";
					size = double.Parse(parts[2]);
					rotation = double.Parse(parts[5]);
					style = parts[4];
				}
				else if (symbolClause.TryParseExact("Global Symbol (\"{0}\",{1},{2},{3})", out parts, true)
				         || symbolClause.TryParseExact("Symbol (\"{0}\",{1},{2},{3})", out parts,
					         true))
				{
					int colorNumber = int.Parse(parts[1]);
					c1 = System.Drawing.Color.FromArgb(colorNumber);
					fillColor = $"{c1.R},{c1.G},{c1.B}";
					size = double.Parse(parts[2]);
					type = "icon";
					shape = parts[0];
					customSymbol = true;

					// Recursive search for the custom symbol file by name under the host's custom
					// symbol folder; the size comes from the first match, and no match gives 0 by
					// 0.
					var files = Directory.GetFiles(Pro.EvalMapBasicCommandEx("LocateFile$(LOCATE_CUSTSYMB_DIR)"), shape, SearchOption.AllDirectories);
					customSymbolSize = files.Length > 0 ? GetImageSize(files[0]) : new Size(0, 0);
				}
				else if (symbolClause.TryParseExact("Symbol ({0},{1},{2})", out parts, true))
				{
					int colorNumber = int.Parse(parts[1]);
					shape = $"TeltaTro3:{parts[0]}";
					type = "icon";
					c1 = System.Drawing.Color.FromArgb(colorNumber);
					fillColor = $"{c1.R},{c1.G},{c1.B}";
					size = double.Parse(parts[2]);
				}
				else
				{
					shape = LayerStyle.DefaultSymbolShape;
					type = "circle";
					fillColor = "0,0,255";
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Reads a Brush clause made of a pattern, a fore color and an optional back color. Pattern
		/// 1 means no fill: filled becomes false and the fill color gets alpha 0. Example: "Brush
		/// (2,16711680,16777215)" gives pattern "2", filled, fill "255,0,0,255" and back
		/// "255,255,255". The two-value form leaves backColor as passed, stroked is never changed
		/// here, and input that matches no pattern leaves every value as passed.
		/// </summary>
		public static void ParseBrushClause(string brushClause, ref bool filled, ref bool stroked, ref string fillPattern, ref string fillColor,
			ref string backColor)
		{
			try
			{
				string[] parts;
				int alpha = 255;
				if (brushClause.TryParseExact("Global Brush ({0},{1},{2})", out parts, true)
				    || brushClause.TryParseExact("Brush ({0},{1},{2})", out parts, true)
				    || brushClause.TryParseExact("Brush ({0},{1})", out parts, true))
				{
					fillPattern = parts[0];
					if (fillPattern == "1")
					{
						filled = false;
						alpha = 0;
					}
					else
					{
						filled = true;
					}
					var c1 = System.Drawing.Color.FromArgb(int.Parse(parts[1]));
					fillColor = $"{c1.R},{c1.G},{c1.B},{alpha}";
					if (parts.Length > 2)
					{
						c1 = System.Drawing.Color.FromArgb(int.Parse(parts[2]));
						backColor = $"{c1.R},{c1.G},{c1.B}";
					}
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Pattern 1 means no line: stroked becomes false and the color gets alpha 0. Example: "Pen
		/// (1,2,8421504)" gives thickness 1, pattern "2", stroked and color "128,128,128,255".
		/// Input that matches no pattern leaves every value as passed.
		/// </summary>
		public static void ParsePenOrLineClause(string penClause, ref string pattern, ref bool stroked, ref string color, ref double thickness)
		{
			//(192,2,16)
			//(thickness, pattern, color)
			try
			{
				string[] parts;
				int alpha = 255;
				if (penClause.TryParseExact("Global Pen ({0},{1},{2})", out parts, true)
				    || penClause.TryParseExact("Pen ({0},{1},{2})", out parts, true)
				    || penClause.TryParseExact("Global Line ({0},{1},{2})", out parts, true)
				    || penClause.TryParseExact("Line ({0},{1},{2})", out parts, true))
				{
					pattern = parts[1].Trim();
					if (pattern == "1")
					{
						stroked = false;
						alpha = 0;
					}
					else
					{
						stroked = true;
					}
					var c1 = System.Drawing.Color.FromArgb(int.Parse(parts[2].Trim()));
					color = $"{c1.R},{c1.G},{c1.B},{alpha}";
					thickness = double.Parse(parts[0]);
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Adds a theme to layerModel for each theme layer in layers that is built on the same
		/// table as layer. An error on one theme layer is written to the console, and the loop
		/// moves on to the next one.
		/// </summary>
		public static void ProcessThemes(List<ILayer> layers, ILayer layer, ITable table, LayerModel layerModel)
		{
			if (layers == null)
				return;

			for (int z = 0; z < layers.Count; z++)
			{
				var l2 = layers[z];
				try
				{
					if (l2.Type == LayerType.Theme && l2.TableName == layer.TableName)
					{
						if (l2 is IThemeLayer tl)
						{
							var dominantObjectType = table.DominantObjectType;

							if (dominantObjectType == DominantObjectType.Undetermined ||
							    dominantObjectType == DominantObjectType.NONE)
							{
								// An unknown object type is requested from the host; a reply that
								// is not a number skips this theme through the catch.
								dominantObjectType = (DominantObjectType) int.Parse(Pro.EvalMapBasicCommandEx("TableInfo(" + table.Alias +
									", TAB_INFO_DOMINANT_OBJECT_TYPE)"));
							}

							AddTheme(layer, dominantObjectType, layerModel, tl);
						}
					}
				}
				catch (Exception e)
				{
					Console.WriteLine(e);
				}
			}
		}

		/// <summary>
		/// Applies the clauses that matter for the object type: brush then pen for areas, brush
		/// then symbol for points, and line for lines. Any other object type leaves the style
		/// unchanged.
		/// </summary>
		public static void SetThemeStyle(ThemeStyle style, DominantObjectType dominantObjectType, TeltaTro.Types.Data.ThemeStyle styleClauses)
		{
			if (dominantObjectType == DominantObjectType.Area)
			{
				SetThemeStyle(style, dominantObjectType, styleClauses.BrushClause);
				SetThemeStyle(style, dominantObjectType, styleClauses.PenClause);
			}

			if (dominantObjectType == DominantObjectType.Point)
			{
				SetThemeStyle(style, dominantObjectType, styleClauses.BrushClause);
				SetThemeStyle(style, dominantObjectType, styleClauses.SymbolClause);
			}

			if (dominantObjectType == DominantObjectType.Line)
			{
				SetThemeStyle(style, dominantObjectType, styleClauses.LineClause);
			}
		}

		/// <summary>
		/// Finds each sub-clause inside a combined style string and parses it into s; a sub-clause
		/// runs from its keyword to the first ")" after it. Example: for an area, "Pen (1, 2,
		/// 8421504) Brush (2, 12632319, 16777215)" yields "Brush (2, 12632319, 16777215)". Through
		/// the last "pen", it also yields "Pen (1, 2, 8421504)". Null or empty input changes
		/// nothing.
		/// </summary>
		public static void SetThemeStyle(ThemeStyle s, DominantObjectType dominantObjectType, string styleClause)
		{
			if (string.IsNullOrEmpty(styleClause))
				return;

			if (dominantObjectType == DominantObjectType.Area)
			{
				// Brush (2, 12632319, 16777215)
				// Pen (1, 2, 8421504)
				if (styleClause.ToLower().Contains("brush"))
				{
					bool filled = true;
					bool stroked = true;
					var fillPattern = "2";
					var fillColor = "255,255,255";
					var fillBackgroundColor = "0,0,0";

					var start = styleClause.ToLower().IndexOf("brush", StringComparison.Ordinal);
					var end = styleClause.Substring(start).IndexOf(')');

					ParseBrushClause(styleClause.Substring(start, end + 1), ref filled, ref stroked, ref fillPattern, ref fillColor, ref fillBackgroundColor);

					s.FillPattern = fillPattern;
					s.Filled = filled;
					s.Stroked = stroked;
					s.FillColor = fillColor;
					s.FillBackgroundColor = fillBackgroundColor;
				}

				if (styleClause.ToLower().Contains("pen"))
				{
					var pattern = "2";
					bool stroked = true;
					var color = "0,0,0";
					double thickness = 1;
					var start = styleClause.ToLower().LastIndexOf("pen", StringComparison.Ordinal);
					var end = styleClause.Substring(start).IndexOf(')');
					ParsePenOrLineClause(styleClause.Substring(start, end + 1), ref pattern, ref stroked, ref color, ref thickness);

					s.LinePattern = pattern;
					s.Stroked = stroked;
					s.LineColor = color;
					s.LineThickness = thickness;
				}
			}

			if (dominantObjectType == DominantObjectType.Line)
			{
				// Line (2, 12632319, 16777215)
				// Pen (1, 2, 8421504)
				if (styleClause.ToLower().Contains("line") || styleClause.ToLower().Contains("pen"))
				{
					var pattern = "2";
					bool stroked = true;
					var color = "0,0,0";
					double thickness = 1;
					// For lines, the "line" keyword is looked for first and "pen" is the fallback.
					var start = styleClause.ToLower().IndexOf("line", StringComparison.Ordinal);
					if (start < 0)
						start = styleClause.ToLower().IndexOf("pen", StringComparison.Ordinal);
					var end = styleClause.Substring(start).IndexOf(')');
					ParsePenOrLineClause(styleClause.Substring(start, end + 1), ref pattern, ref stroked, ref color, ref thickness);

					s.LinePattern = pattern;
					s.Stroked = stroked;
					s.LineColor = color;
					s.LineThickness = thickness;
				}
			}

			if (dominantObjectType == DominantObjectType.Point)
			{
				// Points take the symbol sub-clause and get the same fixed black outline and fill
				// as in SetLayerStyles.
				if (styleClause.ToLower().Contains("symbol"))
				{
					var shape = "";
					var style1 = "";
					var fillColor = "";
					double size = 10;
					double rotationAngle = 0;
					bool customSymbol = false;
					string customSymbolName = "";
					var start = styleClause.ToLower().IndexOf("symbol", StringComparison.Ordinal);
					var end = styleClause.Substring(start).IndexOf(')');
					var symbolClause = styleClause.Substring(start, end + 1);
					var type = "";
					Size imageSize = new Size(0, 0);
					ParseSymbolClause(symbolClause, ref type, ref shape, ref fillColor,
						ref style1, ref size, ref rotationAngle, ref customSymbol, ref customSymbolName, ref imageSize);

					s.CustomSymbolImageSize = imageSize;
					s.CustomSymbolName = customSymbolName;
					s.CustomSymbol = customSymbol;
					s.SymbolShape = shape;
					s.SymbolType = type;
					s.FillColor = fillColor;
					s.SymbolSize = size;
					s.SymbolRotation = rotationAngle;
					s.SymbolStyle = style1;
					s.Stroked = true;
					s.LineColor = "0,0,0";
					s.LineThickness = 1;
					s.Filled = true;
				}
			}
		}

		/// <summary>
		/// Converts a host theme layer into a Theme on layerModel.Style.Themes, keeping only the
		/// first theme expression. Range themes get one bin per category with its range bounds, and
		/// individual-value themes one bin per value. Graduated-symbol themes get no bins, only a
		/// default style and a negative-value symbol style. Any other kind returns without adding
		/// anything. Each bin is cast to IThemeCategoryLayer, so a bin of another kind throws to
		/// the caller.
		/// </summary>
		public static void AddTheme(ILayer layer, DominantObjectType dominantObjectType, LayerModel layerModel, IThemeLayer themeLayer)
		{
			Theme theme = new Theme
			{
				Id = Guid.NewGuid().ToString(),
				BinCount = themeLayer.Bins.Count,
				Expression = themeLayer.ThemeProperties.ThemeExpression[0],
				Type = themeLayer.ThemeType.ToString(),
				Name = themeLayer.Title,
				Visible = themeLayer.Visible,
				IgnoreZerosOrNull = themeLayer.ThemeProperties.IgnoreZerosOrNull
			};

			if (themeLayer.ThemeProperties is IRangeThemeProperties rtp)
			{
				SetThemeStyle(theme.DefaultStyle, dominantObjectType, rtp.DefaultStyle);

				theme.RoundBy = rtp.RoundBy;
				theme.DistributionMethod = rtp.RangeDistributionMethodType.ToString();
				theme.VaryStyleBy = rtp.VaryStyle.ToString();

				foreach (ILayer l in themeLayer.Bins)
				{
					var cl = (IThemeCategoryLayer) l;

					var newBin = new ThemeBin()
					{
						RangeStart = cl.ThemeRange.MinRange,
						RangeEnd = cl.ThemeRange.MaxRange
					};
					SetThemeStyle(newBin.Style, dominantObjectType, cl.ThemeRange.StyleClause);
					theme.Bins.Add(newBin);

				}
			}
			else if (themeLayer.ThemeProperties is IIndividualValueThemeProperties ivp)
			{
				SetThemeStyle(theme.DefaultStyle, dominantObjectType, ivp.DefaultStyle);

				theme.VaryStyleBy = ivp.VaryStyle.ToString();

				foreach (ILayer l in themeLayer.Bins)
				{
					var cl = (IThemeCategoryLayer) l;

					var newBin = new ThemeBin()
					{
						Value = cl.ThemeValue.Value
					};
					SetThemeStyle(newBin.Style, dominantObjectType, cl.ThemeValue.StyleClause);
					theme.Bins.Add(newBin);

				}
			}
			else if (themeLayer.ThemeProperties is IGraduatedSymbolThemeProperties gsp)
			{
				SetThemeStyle(theme.DefaultStyle, dominantObjectType, gsp.SymbolStyleClause);

				theme.GraduationMethodVaryBy =  gsp.MethodVaryBy.ToString();
				theme.ShowNegativeValueSymbol = gsp.ShowNegativeValueSymbol;
				theme.ValueAtMax = gsp.ValueAtMax;

				SetThemeStyle(theme.NegativeSymbolStyle, dominantObjectType, gsp.NegativeSymbolStyleClause);
			}
			else
				return;

			layerModel.Style.Themes.Add(theme);
		}
	}
}
