/*
 * Builds a column-style layer from a point layer the user picks and adds it to a 3D map
 * visualization model. UpdateLayerModel first checks that a map window exists. It then scans every
 * open map and collects the eligible point layers, and also a per-window list of all layers. It
 * asks the user to pick one point layer through Pro.Input. The chosen layer is passed to the
 * shared AddLayerHandler helpers to create and style a GeoJSON-based layer, which is then tagged
 * as a column layer. Finally it gets a height expression and a fixed set of editable rendering
 * properties.
 */
namespace TeltaTro.ThreeD
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;

    using TeltaTro.Types;
    using TeltaTro.Types.Data;

    /// <summary>
    /// A Map Layer.
    /// </summary>
    public class AddPointColumnLayerHandler : ThreeD.Api.I3DMapAddLayerHandler
    {
        /// <summary>
        /// Static, so the last host passed to UpdateLayerModel is shared by every instance of this
        /// handler; it is reassigned on each call.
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

        /// <summary>
        /// HandlerName is fixed here and has no setter, unlike Name and ThreeDLayerType.
        /// </summary>
        public AddPointColumnLayerHandler(string handlerName)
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
        /// Updates the map model with this layer.
        /// </summary>
        public bool UpdateLayerModel(IGartaTix pro, int mapWindowId, ThreeD.Api.MapVisualizationModel model)
        {
            Pro = pro;
            // If the requested window id is unknown, the most recently activated map window is
            // used instead; the result only decides whether to go on.
            var windowInfo = pro.Windows.FromId(mapWindowId);
            if (windowInfo == null)
            {
                foreach (var wi in pro.Windows.OrderByDescending(wi => wi.ActivatedTime).Where(wi => wi.WindowType == TeltaTro.Types.WindowType.Map))
                {
                    windowInfo = wi;
                    break;
                }
            }

            // Reached when the id lookup failed and no window of type Map exists.
            if (windowInfo == null)
            {
                MessageBox.Show(
                    Properties.Resources.AddPointColumnLayerHandler_UpdateLayerModel_You_must_have_a_map_open_,
                    Properties.Resources.IDS_ADDIN_NAME);
                return false;
            }

            // layers holds only the eligible point layers offered in the dialog, while
            // mapLayerDict keeps every layer of each map, keyed by that map's window id.
            var layers = new List<ILayer>();
            var mapLayerDict = new Dictionary<int, List<ILayer>>();
            foreach (var teltaTro in Pro.Maps)
            {
                var mLayers = new List<ILayer>();
                foreach (var layer in teltaTro.Layers)
                {
                    mLayers.Add(layer);
                    var table = pro.Catalog.Tables[layer.TableName] ?? Pro.Catalog.HiddenTable(layer.TableName);
                    // Because && binds tighter than ||, a layer is skipped when its table cannot
                    // be found, or when the table is a normal table whose QueryString is empty.
                    if (table == null || table.TableType == TableType.MIS_TABLE_TYPE_NORMAL && string.IsNullOrEmpty(table.QueryString()))
                    {
                        continue;
                    }

                    // Only plain (Normal) layers whose table is dominated by point objects are
                    // eligible, so other layer kinds and line or region tables are left out.
                    if (layer.Type != LayerType.Normal || table.DominantObjectType != DominantObjectType.Point)
                    {
                        continue;
                    }

                    layers.Add(layer);
                }

                // Dictionary.Add throws if two maps report the same window id.
                mapLayerDict.Add(teltaTro.WindowInfo.WindowId, mLayers);
            }

            // An empty eligible list ends the command with a message and false, before any dialog
            // is shown.
            if (layers.Count == 0)
            {
                MessageBox.Show(
                    Properties.Resources.AddPointColumnLayerHandler_UpdateLayerModel_No_point_layers_found_,
                    Properties.Resources.IDS_ADDIN_NAME);
                return false;
            }

            // The same dictionary instance is passed to the dialog, and the chosen layer is read
            // back from its "Value" entry afterwards.
            var layerDialogParams = new TeltaTroDictionary<string, object>
            {
                { "Name", "layer" },
                { "Prompt", Properties.Resources.AddPointColumnLayerHandler_UpdateLayerModel_Layer },
                { "Type", "Layer" },
                { "Values", layers }
            };

            // If necessary, open a dialog for user to select layer from a certain map.
            var dlgOpts = new Dictionary<string, object>
            {
                { "Width", 400 },
                { "SizeToContent", "Height" },
                { "InputScrollViewer.HorizontalScrollBarVisibility", "Disabled" },
            };

            // Options are Layer
            var cols = new List<TeltaTroDictionary<string, object>> { layerDialogParams };

            // show dialog
            var res = Pro.Input(Properties.Resources.PointColumnDialog_Title, cols, dlgOpts);
            // res is true only when the dialog was confirmed; all model changes happen inside this
            // branch.
            if (res)
            {
                try
                {
                    // The AddLayerHandler helpers called below read their own static Pro, so it is
                    // set to this handler's host first.
                    AddLayerHandler.Pro = Pro;

                    // A missing or non-IDisplayLayer selection stops here with false, before the
                    // model is changed.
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

                    // Gives the full layer list of the map the chosen layer belongs to, not just
                    // the eligible point layers.
                    var availableLayers = mapLayerDict[layerMap.WindowInfo.WindowId];
                    if (availableLayers == null)
                    {
                        return false;
                    }

                    var table = pro.Catalog.Tables[displayLayerInfo.TableName] ?? Pro.Catalog.HiddenTable(displayLayerInfo.TableName);

                    // Creates the base layer for the chosen point layer with the "ColumnLayer"
                    // type; styles and behavior are applied to it next from the same table.
                    var layer1 = AddLayerHandler.AddGeoJsonLayer(displayLayerInfo.Map, availableLayers, displayLayerInfo, model, "ColumnLayer", true);

                    layer1.Name += Properties.Resources.AddPointColumnLayerHandler_UpdateLayerModel__Column;

                    AddLayerHandler.SetLayerStyles(layers, displayLayerInfo, table, layer1);
                    AddLayerHandler.SetLayerBehavior(layers, displayLayerInfo, table, layer1);

                    // The style type is set after SetLayerStyles so that it is not replaced by the
                    // copied styles.
                    layer1.Style.StyleType = "column";
                    // Inserting at index 0 puts the new layer first in its list; 3D layers and 2D
                    // layers go to separate lists.
                    if (layer1.Height.Is3D)
                    {
                        model.Layers3D.Insert(0, layer1);
                    }
                    else
                    {
                        // When the model has an elevation source, a 2D layer is placed relative to
                        // the terrain rather than draped or at absolute height.
                        if (model.ElevationSources.Count > 0)
                        {
                            layer1.Height.Drape = false;
                            layer1.Height.Absolute = false;
                            layer1.Height.RelativeToTerrain = true;
                        }

                        model.Layers2D.Insert(0, layer1);
                    }

                    layer1.Height.Extrude = true;
                    // Column height defaults to the constant 100.0 unless the table has a numeric
                    // column.
                    layer1.Height.HeightExpression = "100.0";
                    // Only the first numeric column is used: for columns Name (text), Pop
                    // (integer), Area (float), the expression becomes "f.properties.Pop".
                    foreach (var column in table.Columns)
                    {
                        if (column.Type.IsNumeric())
                        {
                            layer1.Height.HeightExpression = "f.properties." + column.Name;
                            break;
                        }
                    }

                    // Each LayerProperty holds its default as a string, and OutputType says how
                    // that string is converted; for example, offset's "[0,0]" is entered as a
                    // string and output as a list.
                    layer1.Properties.Add(new ThreeD.Api.LayerProperty
                    {
                        Key = "diskResolution",
                        Value = "20",
                        OutputType = "number",
                        Prompt = Properties.Resources.Property_DiskResolution_Prompt,
                        HelpText = Properties.Resources.Property_DiskResolution_HelpText
                    });

                    layer1.Properties.Add(new ThreeD.Api.LayerProperty
                    {
                        Key = "offset",
                        Value = "[0,0]",
                        OutputType = "list",
                        InputType = "string",
                        Prompt = Properties.Resources.Property_Offset_Prompt,
                        HelpText = Properties.Resources.Property_Offset_HelpText
                    });

                    // getPosition has no Prompt or HelpText, unlike the other properties, and its
                    // value is an expression that reads each feature's coordinates.
                    layer1.Properties.Add(new ThreeD.Api.LayerProperty
                    {
                        Key = "getPosition",
                        Value = "f => f.geometry.coordinates",
                        OutputType = "number",
                        InputType = "string"
                    });

                    layer1.Properties.Add(new ThreeD.Api.LayerProperty
                    {
                        Key = "coverage",
                        Value = "1",
                        OutputType = "number",
                        InputType = "float",
                        Prompt = Properties.Resources.Property_PointRadiusScale_Prompt,
                        HelpText = Properties.Resources.Property_PointRadiusScale_HelpText
                    });

                    // radiusUnits and lineWidthUnits are list inputs limited to the three given
                    // choices, with meters and pixels as their defaults.
                    layer1.Properties.Add(new ThreeD.Api.LayerProperty
                    {
                        Key = "radiusUnits",
                        Value = "meters",
                        OutputType = "string",
                        InputType = "list",
                        Prompt = Properties.Resources.Property_PointRadiusUnits_Prompt,
                        HelpText = Properties.Resources.Property_PointRadiusUnits_HelpText,
                        Choices = new List<string>()
                        {
                            "meters", "common", "pixels"
                        }
                    });

                    layer1.Properties.Add(new ThreeD.Api.LayerProperty
                    {
                        Key = "lineWidthScale",
                        Value = "1",
                        OutputType = "number",
                        InputType = "float",
                        Prompt = Properties.Resources.Property_LineWidthScale_Prompt,
                        HelpText = Properties.Resources.Property_LineWidthScale_HelpText
                    });

                    layer1.Properties.Add(new ThreeD.Api.LayerProperty
                    {
                        Key = "lineWidthUnits",
                        Value = "pixels",
                        OutputType = "string",
                        InputType = "list",
                        Prompt = Properties.Resources.Property_LineWidthUnits_Prompt,
                        HelpText = Properties.Resources.Property_LineWidthUnits_HelpText,
                        Choices = new List<string>()
                        {
                            "meters", "common", "pixels"
                        }
                    });

                    layer1.Properties.Add(new ThreeD.Api.LayerProperty
                    {
                        Key = "lineWidthMinPixels",
                        Value = "1",
                        OutputType = "number",
                        InputType = "smallint",
                        Prompt = Properties.Resources.Property_LineWidthMinPixels_Prompt,
                        HelpText = Properties.Resources.Property_LineWidthMinPixels_HelpText
                    });

                    // flatShading defaults to "false", entered as a logical value and output as a
                    // bool.
                    layer1.Properties.Add(new ThreeD.Api.LayerProperty
                    {
                        Key = "flatShading",
                        Value = "false",
                        OutputType = "bool",
                        InputType = "logical",
                        Prompt = Properties.Resources.Property_FlatShading_Prompt,
                        HelpText = Properties.Resources.Property_FlatShading_HelpText
                    });
                }
                catch (Exception exc)
                {
                    MessageBox.Show(exc.Message, Properties.Resources.IDS_ADDIN_NAME);
                }
                // Reached after a confirmed dialog, also when the catch block has shown an
                // exception message.
                return true;
            }

            // A cancelled dialog returns true without changing the model.
            return true;
        }
    }
}
