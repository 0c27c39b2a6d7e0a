/*
 * Adds a scenegraph layer that draws a 3D shape file at each point of a point layer the user
 * picks. Like the point-column handler, UpdateLayerModel checks that a map window exists. It
 * collects the eligible point layers and a per-window list of all map layers, then shows a dialog
 * that asks for both a layer and a glb file, with a help button. The chosen layer goes through
 * AddLayerHandler.AddGeoJsonLayer. The result is then named after the table and the shape file,
 * gets its scenegraph symbol and properties, and is inserted at the front of the model's 2D or 3D
 * layer list.
 */
namespace TeltaTro.ThreeD
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Windows;

    using TeltaTro.AddIns.Common;
    using TeltaTro.Types;
    using TeltaTro.Types.Data;

    /// <summary>
    /// A Map Layer.
    /// </summary>
    public class AddShapeLayerHandler : ThreeD.Api.I3DMapAddLayerHandler
    {
        /// <summary>
        /// Static and reassigned on every UpdateLayerModel call, so all instances share the last
        /// host passed in.
        /// </summary>
        internal static IGartaTix Pro;

        /// <summary>
        /// Gets or sets the name of this layer handler.
        /// </summary>
        public string Name
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the 3D Layer type.
        /// </summary>
        public string ThreeDLayerType
        {
            get;
            set;
        }

        public AddShapeLayerHandler(string handlerName)
        {
            this.HandlerName = handlerName;
        }

        /// <summary>
        /// Gets the default handler name.
        /// </summary>
        public string HandlerName
        {
            get;
        }

        /// <summary>
        /// Command executed from child window showing help for a context sensitive help.
        /// </summary>
        private void ContextHelpIdCommandExecuted(object param)
        {
            // The help button passes "addshape" as its parameter; a null parameter reaches
            // OpenHelp as null.
            AlvoMex_Addin.OpenHelp(param?.ToString());
        }

        /// <summary>
        /// Updates the map model with this layer.
        /// </summary>
        public bool UpdateLayerModel(IGartaTix pro, int mapWindowId, ThreeD.Api.MapVisualizationModel model)
        {
            Pro = pro;
            var windowInfo = pro.Windows.FromId(mapWindowId);
            if (windowInfo == null)
            {
                // Fallback when the id is unknown: the most recently activated map window, used
                // only to confirm that a map is open.
                foreach (var wi in pro.Windows.OrderByDescending(wi => wi.ActivatedTime).Where(wi => wi.WindowType == TeltaTro.Types.WindowType.Map))
                {
                    windowInfo = wi;
                    break;
                }
            }

            if (windowInfo == null)
            {
                MessageBox.Show(
                    Properties.Resources.AddShapeLayerHandler_UpdateLayerModel_You_must_have_a_map_open_,
                    Properties.Resources.IDS_ADDIN_NAME);
                return false;
            }

            var layers = new List<ILayer>();
            var mapLayerDict = new Dictionary<int, List<ILayer>>();
            foreach (var teltaTro in Pro.Maps)
            {
                var mLayers = new List<ILayer>();
                foreach (var layer in teltaTro.Layers)
                {
                    mLayers.Add(layer);
                    var table = pro.Catalog.Tables[layer.TableName] ?? Pro.Catalog.HiddenTable(layer.TableName);
                    // && binds tighter than ||: a layer is skipped when its table is missing, or
                    // when the table is normal and its QueryString is empty.
                    if (table == null || table.TableType == TableType.MIS_TABLE_TYPE_NORMAL && string.IsNullOrEmpty(table.QueryString()))
                    {
                        continue;
                    }

                    // Only Normal layers on point-dominated tables can carry a shape.
                    if (layer.Type != LayerType.Normal || table.DominantObjectType != DominantObjectType.Point)
                    {
                        continue;
                    }

                    layers.Add(layer);
                }

                // Keeps every layer of the map under its window id; Add throws if a window id
                // repeats.
                mapLayerDict.Add(teltaTro.WindowInfo.WindowId, mLayers);
            }

            if (layers.Count == 0)
            {
                MessageBox.Show(
                    Properties.Resources.AddShapeLayerHandler_UpdateLayerModel_No_point_layers_found_,
                    Properties.Resources.IDS_ADDIN_NAME);
                return false;
            }

            var layerDialogParams = new TeltaTroDictionary<string, object>
            {
                { "Name", "layer" },
                { "Prompt", Properties.Resources.AddShapeLayerHandler_UpdateLayerModel_Layer },
                { "Type", "Layer" },
                { "Values", layers }
            };

            // The file field defaults to airplane.glb in the add-in's shape folder and is limited
            // to the glb extension; its "Value" holds the chosen path after the dialog.
            var shapeDialogParams = new TeltaTroDictionary<string, object>
            {
                { "Name", "shape" },
                { "Prompt", Properties.Resources.TiledElevationSourceDialog_UriPrompt },
                { "Type", "File" },
                { "HelpText", Properties.Resources.Shape_BrowseUriToolTip },
                { "Value", Path.Combine(AlvoMex_Addin.ShapeFolder, "airplane.glb") },
                { "Extension", "glb" },
                { "TextWrapping", "Wrap" }
            };

            // If necessary, open a dialog for user to select layer from a certain map.
            var dlgOpts = new Dictionary<string, object>
            {
                { "Width", 400 },
                { "SizeToContent", "Height" },
                { "InputScrollViewer.HorizontalScrollBarVisibility", "Disabled" },
                { "HelpButtonCommand", CommandAdapters.ViewToContractAdapter(new DelegateCommand(ContextHelpIdCommandExecuted)) },
                { "HelpButtonCommandParam", "addshape" }
            };

            // Options are Layer
            var cols = new List<TeltaTroDictionary<string, object>> { layerDialogParams, shapeDialogParams };

            // show dialog
            var res = Pro.Input(Properties.Resources.ShapeLayerDialog_Title, cols, dlgOpts);
            // Only a confirmed dialog changes the model.
            if (res)
            {
                try
                {
                    // The shared helpers use AddLayerHandler's own static Pro, so it must be set
                    // before AddGeoJsonLayer is called.
                    AddLayerHandler.Pro = Pro;

                    // The selected layer comes back in the "Value" entry of the same dictionary
                    // given to the dialog; anything other than an IDisplayLayer ends with false.
                    var displayLayerInfo = layerDialogParams["Value"] as IDisplayLayer;
                    if (displayLayerInfo == null)
                    {
                        return false;
                    }

                    var layerMap = displayLayerInfo.Map;
                    if (layerMap == null)
                    {
                        return false;
                    }

                    // The lookup uses the chosen layer's map, so availableLayers is that map's
                    // full layer list.
                    var availableLayers = mapLayerDict[layerMap.WindowInfo.WindowId];
                    if (availableLayers == null)
                    {
                        return false;
                    }

                    // Creates the base layer with the "ScenegraphLayer" type; no styles or
                    // behavior are copied here, unlike the column handler.
                    var layer1 = AddLayerHandler.AddGeoJsonLayer(displayLayerInfo.Map, availableLayers, displayLayerInfo, model, "ScenegraphLayer", true);

                    string resultFileName = shapeDialogParams["Value"].ToString();
                    // The friendly name is preferred; with an empty FriendlyName, table "Cities"
                    // and file "airplane.glb", the name becomes "Cities airplane".
                    var tableName = string.IsNullOrEmpty(displayLayerInfo.FriendlyName) ?
                       displayLayerInfo.TableName : displayLayerInfo.FriendlyName;
                    layer1.Name = tableName + " " + Path.GetFileNameWithoutExtension(resultFileName);

                    // Only a 2D layer in a model with elevation is switched to terrain-relative
                    // height; 3D layers keep their height settings.
                    if (!layer1.Height.Is3D && model.ElevationSources.Count > 0)
                    {
                        layer1.Height.Absolute = false;
                        layer1.Height.Drape = false;
                        layer1.Height.RelativeToTerrain = true;
                    }

                    layer1.Style.SymbolType = "scenegraph";
                    // SymbolShape holds the full path of the chosen file, not just its name.
                    layer1.Style.SymbolShape = resultFileName;

                    layer1.Properties.Add(new ThreeD.Api.LayerProperty
                    {
                        Key = "getPosition",
                        Value = "f => f.geometry.coordinates",
                        OutputType = "number",
                        InputType = "string"
                    });

                    // _lighting offers only "flat" or "pbr" and defaults to "pbr".
                    layer1.Properties.Add(new ThreeD.Api.LayerProperty
                    {
                        Key = "_lighting",
                        Value = "pbr",
                        OutputType = "string",
                        InputType = "list",
                        Prompt = Properties.Resources.Property_Lighting_Prompt,
                        HelpText = Properties.Resources.Property_Lighting_ToolTip,
                        Choices = new List<string>()
                        {
                            "flat", "pbr"
                        }
                    });

                    // Insertion happens after all properties are set, and index 0 puts the new
                    // layer first in its list.
                    if (layer1.Height.Is3D)
                    {
                        model.Layers3D.Insert(0, layer1);
                    }
                    else
                    {
                        model.Layers2D.Insert(0, layer1);
                    }
                }
                catch (Exception exc)
                {
                    MessageBox.Show(exc.Message, Properties.Resources.IDS_ADDIN_NAME);
                }
                // Returned after a confirmed dialog, also when an exception was caught and shown.
                return true;
            }

            // A cancelled dialog returns true with the model unchanged.
            return true;
        }
    }
}
