/*
 * Builds a deck.gl web page from a MapVisualizationModel by writing JavaScript layer constructors,
 * theme lookup arrays, view settings and a tooltip function as text, then putting that text in
 * place of placeholder strings in an HTML template. GenerateHtml drives the run: it writes the
 * mask layer, the elevation sources and the 2D and 3D layers into one shared StringWriter through
 * ProcessMaskLayer, ProcessElevationSource and ProcessLayer, which call the style, height and
 * property writers in a fixed order. Theme writers append const arrays to a separate themes
 * string, and the shared theme counter names those arrays. The accessor expressions returned to
 * ProcessLayerStyle refer to the same names. The generated accessors call helpers such as
 * getRangedThemeColor and getUniqueThemeIcon, which the page template must define.
 */
using TeltaTro.ThreeD.Api.Properties;
using TeltaTro.Types;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;

namespace TeltaTro.ThreeD.Api
{
    /// <summary>
    /// Processor for the "jsdeck" toolkit. BasePath and the theme counter are instance state
    /// rewritten by each GenerateHtml call, so one instance should not run two generations at the
    /// same time.
    /// </summary>
    public class JavaScriptDeckGlProcessor : IDisposable, IWebGlProcessor
    {

        /// <summary>
        /// Host application, used only to read the screen DPI and to find or render symbol images.
        /// </summary>
        private IGartaTix _application = null;
        /// <summary>
        /// Folder that both model.Template and model.JavaScript are resolved against.
        /// </summary>
        private string _templateFolder;
        /// <summary>
        /// Number in the names of the const arrays for the current theme, such as theme3_values.
        /// GenerateHtml resets it to 0 and ProcessTheme raises it once per visible theme, so each
        /// name is unique within one page.
        /// </summary>
        private int _themeCounter = 0;

        public IGartaTix Application => _application;

        public string WebGlToolkit => "jsdeck";
        /// <summary>
        /// Folder of the HTML file being written. GenerateHtml sets it first, and every later path
        /// rewrite goes through PathUtil.GetRelativePath against it.
        /// </summary>
        public string BasePath { get; set; }

        public JavaScriptDeckGlProcessor(IGartaTix application, string templateFolder)
        {
            _application = application;
            this._templateFolder = templateFolder;
        }

        public static string GetDirectoryPath(Assembly assembly)
        {
            return Path.GetDirectoryName(new Uri(assembly.CodeBase).LocalPath);
        }

        #region IDisposable Support
        /// <summary>
        /// Set on the first Dispose call so that repeated calls do nothing more.
        /// </summary>
        private bool _disposedValue = false;        // To detect redundant calls

        /// <summary>
        /// Only records that disposal happened. The disposing flag is not consulted.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!_disposedValue)
            {
                _disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
        }
        #endregion


        /// <summary>
        /// Writes one user-set layer property as a "key: value," line inside the current layer
        /// constructor. It may also add or remove the property's extension on the layer. Callers
        /// run it after their own defaults, and the extensions list is written after it, so
        /// extensions changed here still reach the output.
        /// </summary>
        private void ProcessProperty(LayerModel layer, LayerProperty p, StringWriter sw)
        {
            //add or remove extension
            if (!string.IsNullOrWhiteSpace(p.Extensions))
            {
                // Extensions are toggled even for hidden properties. Hiding a property therefore
                // also takes its extension out of the list written at the end of the layer.
                if (!p.Hidden)
                {
                    layer.AddExtension(p.Extensions);
                }
                else
                {
                    layer.RemoveExtension(p.Extensions);
                }
            }
            // A hidden property writes nothing, and its sub properties are skipped with it.
            if (p.Hidden)
                return;
            // Known keys are renamed to deck.gl accessor names. For example, a "fill_color" value
            // of "255,0,0" with any output type other than "function" becomes "getFillColor:
            // [255,0,0],".
            if (p.Key == "fill_color")
            {
                if (p.OutputType == "function")
                    sw.WriteLine("getFillColor: " + p.Value + ",");
                else
                    sw.WriteLine("getFillColor: [" + p.Value + "],");
            }
            else if (p.Key == "line_color")
            {
                sw.WriteLine("getLineColor: [" + p.Value + "],");
            }
            else if (p.Key == "line_width")
            {
                sw.WriteLine("getLineWidth: [" + p.Value + "],");
            }
            else if (p.Key == "radius")
            {
                sw.WriteLine("getPointRadius: " + p.Value + ",");
            }
            else if (p.Key == "elevation")
            {
                // An empty elevation value is written as null, which keeps the JavaScript object
                // valid.
                sw.WriteLine("getElevation: " + (string.IsNullOrEmpty(p.Value) ? "null" : p.Value) + ",");
            }
            else if (p.OutputType == "number" || p.OutputType == "list" || p.OutputType == "function")
            {
                //exceptions that do not need to be quoted
                if (p.Key == "elevation_decoder")
                {
                    sw.WriteLine("elevationDecoder: " + p.Value + ",");
                }
                else
                {
                    sw.WriteLine(p.Key + ": " + p.Value + ",");
                }
            }
            else if (p.OutputType == "bool")
            {
                // .NET prints booleans as "True" and "False", so the value is lowercased to form a
                // JavaScript literal.
                sw.WriteLine(p.Key + ": " + p.Value.ToLower() + ",");
            }
            else if (p.OutputType == "color")
            {
                // Color values are written as an array literal, so "10,20,30" becomes [10,20,30].
                sw.WriteLine(p.Key + ": [" + p.Value.ToLower() + "],");
            }
            else if (p.OutputType == "string")
            {
                // String values are written between double quotes. "elevation_data" is renamed to
                // elevationData.
                if (p.Key == "elevation_data") //remap element name for example
                {
                    sw.WriteLine("elevationData: \"" + p.Value + "\",");
                }
                else
                {
                    sw.WriteLine(p.Key + ": \"" + p.Value + "\",");
                }
            }
            else if (p.OutputType == "javascriptexpression")
            {
                // Wraps the value in an arrow function with the parameter f. A value of
                // "f.properties.h * 2" under key getElevation gives "getElevation: f=>
                // f.properties.h * 2,".
                sw.WriteLine(p.Key + ": f=> " + p.Value + ",");
            }

            //sub properties
            foreach (var subProp in p.Properties)
            {
                // Sub properties go to the same layer and the same writer. They appear as sibling
                // keys after the parent, not nested inside it.
                ProcessProperty(layer, subProp, sw);
            }
        }

        /// <summary>
        /// Writes the finished page to htmlFile and returns true. It returns false when the model
        /// has no template, when copying the JavaScript file fails, or when any exception occurs.
        /// The layers array is built first, and the template is then read and its placeholders are
        /// replaced in turn: view, initial view state, tooltip, themes and layers.
        /// </summary>
        public bool GenerateHtml(MapVisualizationModel model, string htmlFile)
        {
            try
            {
                // Must be set before any layer is written, because the data, texture and icon
                // paths are made relative to this folder.
                BasePath = System.IO.Path.GetDirectoryName(htmlFile);
                // Created with the invariant culture, so any values it formats itself use '.' as
                // the decimal separator.
                var sw = new StringWriter(System.Globalization.CultureInfo.InvariantCulture);
                string themesString = "";
                // Restarts theme numbering so that each page's arrays begin at theme1.
                _themeCounter = 0;

                //normal layers
                if (model.LayersMatch.Contains("="))
                    sw.WriteLine("layers = [");
                else
                    sw.WriteLine("layers: [");

                // The mask layer is written first under the id "mask_layer". Layers written
                // afterwards point to that id through maskId.
                var maskId = model.GetMaskLayerId();
                if (!string.IsNullOrEmpty(maskId))
                {
                    ProcessMaskLayer(model, maskId, sw);
                }
                // Elevation sources without a 3D layer type are skipped because there is no
                // constructor name to write.
                foreach (var g in model.ElevationSources)
                {
                    if (!string.IsNullOrEmpty(g.ThreeDLayerType))
                        ProcessElevationSource(model, g, sw, maskId);
                }
                // Both lists are walked from the end, so entry 0 comes last in the array. deck.gl
                // draws later layers over earlier ones, which puts entry 0 on top. The 3D layers
                // follow all 2D layers.
                for (var index = model.Layers2D.Count - 1; index >= 0; index--)
                {
                    var l = model.Layers2D[index];
                    if (l != null)
                        ProcessLayer(model, l, sw, maskId, ref themesString);
                }
                for (var index = model.Layers3D.Count - 1; index >= 0; index--)
                {
                    var l = model.Layers3D[index];
                    if (l != null)
                        ProcessLayer(model, l, sw, maskId, ref themesString);
                }
                sw.WriteLine("]");
                string layersString = sw.ToString();
                // The layer text built so far is dropped when there is no template to insert it
                // into.
                if (string.IsNullOrEmpty(model.Template))
                    return false;

                if (!string.IsNullOrEmpty(model.JavaScript))
                {
                    try
                    {
                        // The script is copied next to the output HTML file, overwriting any older
                        // copy, so the page can load it by its bare name.
                        string source = System.IO.Path.Combine(_templateFolder, model.JavaScript);
                        string dest = System.IO.Path.Combine(BasePath ?? String.Empty, model.JavaScript);
                        File.Copy(source, dest, true);
                    }
                    catch (Exception e)
                    {
                        // A failed copy is shown to the user and ends the run before any HTML is
                        // written.
                        MessageBox.Show(e.Message, Api.Properties.Resources.IDS_ADDIN_NAME);
                        return false;
                    }
                }

                var templateText = File.ReadAllText(Path.Combine(_templateFolder, model.Template));

                // Each placeholder is replaced only when the model names one. A view type that is
                // not listed here keeps the first form, a MapView with only an altitude.
                if (!string.IsNullOrEmpty(model.ViewMatch))
                {
                    // Doubled braces are string.Format escapes and come out as the single braces
                    // of the JavaScript object.
                    string newViewParam = string.Format(CultureInfo.InvariantCulture, "views: new MapView({{altitude: {0}}})", model.DefaultView.altitude);
                    if (model.ViewType == ViewType.Map)
                    {
                        // bool.ToString gives "True", so it is lowercased for JavaScript.
                        newViewParam = string.Format(CultureInfo.InvariantCulture, "views: new MapView({{altitude: {0}, orthographic: {1}}})", model.DefaultView.altitude, model.DefaultView.orthographic.ToString().ToLower());
                    }
                    else if (model.ViewType == ViewType.Orthographic)
                    {
                        newViewParam = string.Format(CultureInfo.InvariantCulture, "views: new OrthographicView({{id: 'ortho', near: {0}, far: {1}, controller: {{scrollZoom: false,  inertia: true}} }})", model.DefaultView.near, model.DefaultView.far);
                    }
                    else if (model.ViewType == ViewType.Globe)
                    {
                        newViewParam = string.Format(CultureInfo.InvariantCulture, "views: new _GlobeView({{id: 'globe', controller: true}})");
                    }
                    else if (model.ViewType == ViewType.FirstPerson)
                    {
                        newViewParam = string.Format(CultureInfo.InvariantCulture, "views: new FirstPersonView({{id: 'fpv', fovy: {0}, near: {1}, far: {2}, focalDistance: {3}}})", model.DefaultView.fovy, model.DefaultView.near, model.DefaultView.far, model.DefaultView.focalDistance);
                    }

                    templateText = templateText.Replace(model.ViewMatch, newViewParam);
                }

                if (!string.IsNullOrEmpty(model.ViewStateMatch))
                {
                    string newViewStateParam = "";
                    if (model.ViewType == ViewType.Map)
                    {
                        // G17 writes latitude and longitude with enough digits to round-trip a
                        // double, so the initial position does not drift. The trailing comma and
                        // line break follow because the text is pasted into an object literal.
                        newViewStateParam = string.Format(CultureInfo.InvariantCulture, "initialViewState: {{ latitude: {0:G17}, longitude: {1:G17}, zoom: {2}, minZoom: {3}, maxZoom: {4}, pitch: {5}, bearing: {6}, maxPitch: {7}, minPitch: {8} }},\r\n",
                        model.DefaultView.latitude,
                        model.DefaultView.longitude,
                        model.DefaultView.zoom, model.DefaultView.minZoom, model.DefaultView.maxZoom, model.DefaultView.pitch, model.DefaultView.bearing, model.DefaultView.maxPitch, model.DefaultView.minPitch);
                    }
                    else if (model.ViewType == ViewType.Orthographic)
                    {
                        newViewStateParam = string.Format(CultureInfo.InvariantCulture, "initialViewState: {{ target: {0},  zoom: {1}, minZoom: {2}, maxZoom: {3} }},\r\n", model.DefaultView.target, model.DefaultView.zoom, model.DefaultView.minZoom, model.DefaultView.maxZoom);
                    }
                    else if (model.ViewType == ViewType.Globe)
                    {
                        // A missing transitionDuration becomes the string 'auto', and a set value
                        // is written with the invariant culture.
                        newViewStateParam = string.Format(CultureInfo.InvariantCulture, "initialViewState: {{ latitude: {0:G17}, longitude: {1:G17}, zoom: {2}, minZoom: {3}, maxZoom: {4}, transitionInterpolator: new deck.FlyToInterpolator({{speed: 1 }}), transitionDuration: {5} }},\r\n", model.DefaultView.latitude, model.DefaultView.longitude, model.DefaultView.zoom, model.DefaultView.minZoom, model.DefaultView.maxZoom, (model.DefaultView.transitionDuration?.ToString(CultureInfo.InvariantCulture) ?? "'auto'"));
                    }
                    else if (model.ViewType == ViewType.FirstPerson)
                    {
                        newViewStateParam = string.Format(CultureInfo.InvariantCulture, "initialViewState: {{ latitude: {0:G17}, longitude: {1:G17}, pitch: {2}, bearing: {3}, maxPitch: {4}, minPitch: {5}, position: {6} }},\r\n",
                        model.DefaultView.latitude,
                        model.DefaultView.longitude,
                        model.DefaultView.pitch, model.DefaultView.bearing, model.DefaultView.maxPitch, model.DefaultView.minPitch, model.DefaultView.position);
                    }
                    templateText = templateText.Replace(model.ViewStateMatch, newViewStateParam);
                }

                if (!string.IsNullOrEmpty(model.ToolTipMatch))
                {
                    // The tooltip returns false when nothing is picked. Otherwise it returns HTML
                    // for the first layer id that matches, checking elevation sources first, then
                    // 3D layers, then 2D layers.
                    string newTTString = "function getTooltip({ object, layer }) {\r\n";
                    newTTString += "if (object == null || layer == null) return false;\r\n";

                    foreach (var g in model.ElevationSources)
                    {
                        if (g.ShowToolTipOnHover)
                            newTTString += "if (layer.id == '" + g.Id + "') { return {html: `" + g.ToolTipHtml + "`}; }\r\n";
                    }
                    foreach (var g in model.Layers3D)
                    {
                        if (g.ShowToolTipOnHover)
                            newTTString += "if (layer.id == '" + g.Id + "') { return {html: `" + g.ToolTipHtml + "`}; }\r\n";
                    }
                    foreach (var l in model.Layers2D)
                    {
                        if (l.ShowToolTipOnHover)
                            newTTString += "if (layer.id == '" + l.Id + "') { return {html: `" + l.ToolTipHtml + "`}; }\r\n";
                    }

                    newTTString += "\r\n}";
                    templateText = templateText.Replace(model.ToolTipMatch, newTTString);
                }

                // string.Replace throws on an empty old value and replaces every occurrence, so
                // empty match strings are skipped and each placeholder may appear more than once
                // in the template.
                if (!string.IsNullOrEmpty(model.ThemesMatch))
                    templateText = templateText.Replace(model.ThemesMatch, themesString);
                if (!string.IsNullOrEmpty(model.LayersMatch))
                    templateText = templateText.Replace(model.LayersMatch, layersString);

                // Overwrites any existing file at htmlFile.
                File.WriteAllText(htmlFile, templateText);
                return true;
            }
            catch (Exception e)
            {
                // Errors are only written to the console. The caller sees false.
                System.Console.WriteLine(Resources.JavaScriptDeckGlProcessor_GenerateHtml_Exception + e.Message);
            }
            return false;
        }

        /// <summary>
        /// Returns the current view as a JavaScript object literal, optionally preceded by prefix.
        /// With addTransition it adds a fly-to transition and the onViewTransitionStart and
        /// onViewTransitionEnd handlers, which the page must define. For a Map view with no prefix
        /// and no transition, it returns "{ latitude: ..., longitude: ..., zoom: ..., ...,
        /// minPitch: ... }". An unknown view type returns an empty string.
        /// </summary>
        public string GetCurrentView(MapVisualizationModel model, bool addTransition, string prefix = "")
        {
            string viewState = "";
            string transitionAnim = "";
            if (addTransition)
            {
                // The same duration rule as the initial view state applies: null is written as
                // 'auto'.
                transitionAnim = ", transitionInterpolator: new deck.FlyToInterpolator({ speed: 1 }), transitionDuration: " + (model.DefaultView.transitionDuration?.ToString(CultureInfo.InvariantCulture) ?? "'auto'");
                transitionAnim += ", onTransitionStart: onViewTransitionStart";
                transitionAnim += ", onTransitionEnd: onViewTransitionEnd";
            }

            if (model.ViewType == ViewType.Map)
            {
                viewState = string.Format(CultureInfo.InvariantCulture, "{0}{{ latitude: {1:G17}, longitude: {2:G17}, zoom: {3}, minZoom: {4}, maxZoom: {5}, pitch: {6}, bearing: {7}, maxPitch: {8}, minPitch: {9}{10} }}", prefix,
                    model.DefaultView.latitude, model.DefaultView.longitude, model.DefaultView.zoom, model.DefaultView.minZoom, model.DefaultView.maxZoom, model.DefaultView.pitch,
                    model.DefaultView.bearing, model.DefaultView.maxPitch, model.DefaultView.minPitch, transitionAnim);
            }
            else if (model.ViewType == ViewType.Orthographic)
            {
                viewState = string.Format(CultureInfo.InvariantCulture, "{0}{{ target: {1},  zoom: {2}, minZoom: {3}, maxZoom: {4}{5} }}", prefix,
                    model.DefaultView.target, model.DefaultView.zoom, model.DefaultView.minZoom, model.DefaultView.maxZoom, transitionAnim);
            }
            else if (model.ViewType == ViewType.Globe)
            {
                viewState = string.Format(CultureInfo.InvariantCulture, "{0}{{ latitude: {1:G17}, longitude: {2:G17}, zoom: {3}, minZoom: {4}, maxZoom: {5}{6} }}", prefix,
                model.DefaultView.latitude,
                model.DefaultView.longitude,
                model.DefaultView.zoom, model.DefaultView.minZoom, model.DefaultView.maxZoom, transitionAnim);
            }
            else if (model.ViewType == ViewType.FirstPerson)
            {
                viewState = string.Format(CultureInfo.InvariantCulture, "{0}{{ latitude: {1:G17}, longitude: {2:G17}, pitch: {3}, bearing: {4}, maxPitch: {5}, minPitch: {6}, position: {7}{8} }}", prefix,
                model.DefaultView.latitude, model.DefaultView.longitude,
                model.DefaultView.pitch, model.DefaultView.bearing, model.DefaultView.maxPitch, model.DefaultView.minPitch, model.DefaultView.position, transitionAnim);
            }
            return viewState;
        }

        /// <summary>
        /// Writes the single mask layer found by id with operation 'mask'. If no layer has that id,
        /// nothing is written.
        /// </summary>
        private void ProcessMaskLayer(MapVisualizationModel model, string maskId, StringWriter sw)
        {
            var layer = model.GetLayerById(maskId);
            if (layer == null)
                return;

            sw.WriteLine("new deck." + layer.ThreeDLayerType + "({");
            // A layer flagged IsMask is always named "mask_layer", the id that other layers put in
            // their maskId line.
            sw.WriteLine("id: \"" + (layer.IsMask ? "mask_layer" : layer.Id) + "\",");

            //Set datasource
            var path = layer.PrimaryDatasource?.CachedDataFilePath;
            if (!string.IsNullOrEmpty(path))
            {
                // The cached file is joined to the cache folder, made relative to BasePath, and
                // switched to forward slashes for use as a URL in the page.
                string finalPath = System.IO.Path.Combine(model.CacheLocation, path);
                finalPath = PathUtil.GetRelativePath(finalPath, BasePath);
                finalPath = finalPath.Replace('\\', '/');
                sw.WriteLine("data: '" + finalPath + "',");
            }
            // Written before the user properties, so a property with the same key appears later in
            // the object.
            sw.WriteLine("operation: 'mask',");

            //now use items that have been added or removed from mapbasictothreed
            foreach (var prop in layer.Properties)
            {
                ProcessProperty(layer, prop, sw);
            }

            sw.WriteLine("}),");
        }



        /// <summary>
        /// Writes one non-mask layer constructor. The fixed order is id and data, style, height,
        /// mask, depth test, bounds, user properties and extensions. Style and height write
        /// defaults only where the layer has no matching property, and they change the extension
        /// list, which is why extensions come last.
        /// </summary>
        private void ProcessLayer(MapVisualizationModel model, LayerModel layer, StringWriter sw, string maskId, ref string themesString)
        {
            //skip all mask layers
            if (layer.IsMask)
                return;

            sw.WriteLine("new deck." + layer.ThreeDLayerType + "({");
            sw.WriteLine("id: \"" + (layer.IsMask ? "mask_layer" : layer.Id) + "\",");
            // Selectable layers get pickable: true, which deck.gl needs before hover tooltips fire
            // for them.
            sw.WriteLine("pickable: " + (layer.Selectable).ToString().ToLower() + ",");
            var path = layer.PrimaryDatasource?.CachedDataFilePath;
            if (!string.IsNullOrEmpty(path))
            {
                string finalPath = System.IO.Path.Combine(model.CacheLocation, path);
                finalPath = PathUtil.GetRelativePath(finalPath, BasePath);
                finalPath = finalPath.Replace('\\', '/');

                // Single raster images go in "image". Vector and column data go in "data". A
                // raster layer whose type contains "tile" gets no path here.
                if (layer.Style.StyleType.ToLower() == "raster" && !layer.ThreeDLayerType.ToLower().Contains("tile"))
                    sw.WriteLine("image: '" + finalPath + "',");
                else if (layer.Style.StyleType.ToLower() == "vector" || layer.Style.StyleType.ToLower() == "column")
                    sw.WriteLine("data: '" + finalPath + "',");
            }

            // Height must run after style and before the extensions line, because it adds or
            // removes the terrain extension.
            ProcessLayerStyle(model, layer, sw, ref themesString);
            ProcessLayerHeight(model, layer, sw);

            // Only layers with UseMask are clipped, and only when a mask layer exists.
            if (layer.UseMask && !string.IsNullOrEmpty(maskId))
            {
                sw.WriteLine("maskId: \"mask_layer\",");
            }

            // depthTest is written from the layer's DepthTest flag inside the parameters object.
            sw.WriteLine("parameters: {depthTest: " + (layer.DepthTest).ToString().ToLower() + "},");

            // Unless bounds are overridden, they are computed from layer.Bounds and also stored in
            // BoundsOverride, so a later run with OverrideBounds set reuses this text.
            if (!layer.OverrideBounds && layer.Bounds != null)
            {
                if (layer.ThreeDLayerType == "BitmapLayer" && double.TryParse(layer.Height.HeightExpression, out var height))
                {
                    // A BitmapLayer with a numeric height gets four raised corners. Left 0, Bottom
                    // 1, Right 2, Top 3 and height 5 give [[0, 1, 5], [0, 3, 5], [2, 3, 5],[2, 1,
                    // 5] ].
                    layer.BoundsOverride = FormattableString.Invariant($"[[{layer.Bounds.Left}, {layer.Bounds.Bottom}, {height}], [{layer.Bounds.Left}, {layer.Bounds.Top}, {height}], [{layer.Bounds.Right}, {layer.Bounds.Top}, {height}],[{layer.Bounds.Right}, {layer.Bounds.Bottom}, {height}] ]");
                    sw.WriteLine(FormattableString.Invariant($"bounds: [[{layer.Bounds.Left}, {layer.Bounds.Bottom}, {height}], [{layer.Bounds.Left}, {layer.Bounds.Top}, {height}], [{layer.Bounds.Right}, {layer.Bounds.Top}, {height}],[{layer.Bounds.Right}, {layer.Bounds.Bottom}, {height}] ],"));
                }
                else
                {
                    // Otherwise the bounds use the flat [left, bottom, right, top] form, such as
                    // [0, 1, 2, 3].
                    layer.BoundsOverride = FormattableString.Invariant($"[{layer.Bounds.Left}, {layer.Bounds.Bottom}, {layer.Bounds.Right}, {layer.Bounds.Top}]");
                    sw.WriteLine(FormattableString.Invariant($"bounds: [{layer.Bounds.Left}, {layer.Bounds.Bottom}, {layer.Bounds.Right}, {layer.Bounds.Top}],"));
                }
            }
            else if(layer.OverrideBounds && !string.IsNullOrEmpty(layer.BoundsOverride))
            {
                // An override is written exactly as stored.
                sw.WriteLine("bounds: " + layer.BoundsOverride + ",");
            }

            //now use items that have been added or removed from mapbasictothreed
            foreach (var prop in layer.Properties)
            {
                ProcessProperty(layer, prop, sw);
            }

            // An explicit "extensions" property takes priority. Otherwise the collected extension
            // expressions are joined with commas into an array.
            if (layer.Extensions.Count > 0 && !layer.HasProperty("extensions"))
            {
                sw.WriteLine("extensions: [" + string.Join(",", layer.Extensions) + "],");
            }

            sw.WriteLine("}),");
        }

        /// <summary>
        /// Writes one terrain layer built from an elevation source. Its elevation data is a tile
        /// URL template, a cached image, or a URI, and it is followed by the decoder, texture, zoom
        /// range, bounds, mask, style, default parameters, user properties and extensions.
        /// </summary>
        private void ProcessElevationSource(MapVisualizationModel model, ElevationSource layer, StringWriter sw, string maskId)
        {
            sw.WriteLine("new deck." + layer.ThreeDLayerType + "({");
            sw.WriteLine("id: \"" + layer.Id + "\",");
            sw.WriteLine("pickable: " + (layer.Selectable).ToString().ToLower() + ",");

            //Set Terrain url
            if (layer.Type == "RGBImage")
            {
                if (layer.Tiled)
                {
                    var finalPath = System.IO.Path.Combine(model.ElevationCacheLocation, System.IO.Path.GetFileName(layer.PrimaryDatasource.DataFilePath) + ".mrr_Tiles");
                    finalPath = finalPath + "/{z}/{x}/{y}.png";
                    finalPath = finalPath.Replace('\\', '/');
                    sw.WriteLine("elevationData: \"" + finalPath + "\",");
                }
                else
                {
                    var path = layer.PrimaryDatasource?.CachedDataFilePath;
                    if (!string.IsNullOrEmpty(path))
                    {
                        string finalPath = System.IO.Path.Combine(model.ElevationCacheLocation, path);
                        finalPath = PathUtil.GetRelativePath(finalPath, BasePath);
                        finalPath = finalPath.Replace('\\', '/');
                        sw.WriteLine("elevationData: \"" + finalPath + "\",");
                    }
                }
            }
            else if (layer.Type == "RGBTiles")
            {
                // RGBTiles sources use their Uri unchanged.
                sw.WriteLine("elevationData: \"" + layer.Uri + "\",");
            }

            // The decoder turns each pixel's red, green and blue values into a height, using these
            // scale factors and the offset.
            sw.WriteLine(FormattableString.Invariant($"elevationDecoder: {{\"rScaler\": {layer.ElevationDecoder.rScaler}, \"gScaler\": {layer.ElevationDecoder.gScaler}, \"bScaler\": {layer.ElevationDecoder.bScaler}, \"offset\": {layer.ElevationDecoder.offset}}},"));

            // Without a texture shown, the surface is coloured with the style's fill colour.
            if (!layer.ShowTexture || string.IsNullOrEmpty(layer.TextureUri))
            {
                sw.WriteLine("texture: null,");
                sw.WriteLine("color: [" + layer.Style.FillColor + "],");
            }
            else
            {
                var path = layer.TextureUri.Replace('\\', '/');
                // Only a single cached image texture is made relative to the cache. Tiled or other
                // textures keep their given path, with forward slashes.
                if (layer.Type == "RGBImage" && !layer.Tiled) //not a folder
                {
                    if (!string.IsNullOrEmpty(path))
                    {
                        path = System.IO.Path.Combine(model.CacheLocation, path);
                        path = PathUtil.GetRelativePath(path, BasePath).Replace('\\', '/');
                    }
                }
                sw.WriteLine("texture: \"" + path + "\",");
            }
            sw.WriteLine(FormattableString.Invariant($"minZoom: {layer.MinZoom},"));
            sw.WriteLine(FormattableString.Invariant($"maxZoom: {layer.MaxZoom},"));
            sw.WriteLine("wireframe: " + (layer.Style.Wireframe).ToString().ToLower() + ",");

            if (layer.Bounds != null)
            {
                sw.WriteLine(FormattableString.Invariant($"bounds: [{layer.Bounds.Left}, {layer.Bounds.Bottom}, {layer.Bounds.Right}, {layer.Bounds.Top}],"));
            }

            sw.WriteLine("operation: \"" + layer.Operation + "\",");
            // Unlike ordinary layers, an elevation source is masked whenever a mask layer exists,
            // whatever its UseMask setting.
            if (!string.IsNullOrEmpty(maskId))
            {
                sw.WriteLine("maskId: \"mask_layer\",");
            }

            // Theme arrays made while styling an elevation source go into this local string and
            // are not added to the page. Only the lines written to sw remain.
            string themesString = "";
            ProcessLayerStyle(model, layer, sw, ref themesString);

            //default parameters
            if (!layer.HasProperty("parameters"))
                sw.WriteLine("parameters: {depthTest: " + (layer.DepthTest).ToString().ToLower() + "},");

            //now use items that have been added or removed from mapbasictothreed
            foreach (var prop in layer.Properties)
            {
                ProcessProperty(layer, prop, sw);
            }

            // Same rule as in ProcessLayer: an explicit "extensions" property wins over the
            // collected list.
            if (layer.Extensions.Count > 0 && !layer.HasProperty("extensions"))
            {
                sw.WriteLine("extensions: [" + string.Join(",", layer.Extensions) + "],");
            }
            sw.WriteLine("}),");
        }

        /// <summary>
        /// Writes getElevation unless the layer already sets it. A height of "12.5" becomes the
        /// constant getElevation: 12.5. A height of "f.properties.h" becomes getElevation: f =&gt;
        /// f.properties.h.
        /// </summary>
        private void WriteHeightExpression(LayerModel layer, StringWriter sw)
        {
            if (!layer.HasProperty("getElevation"))
            {
                if (double.TryParse(layer.Height.HeightExpression, out var dHeight))
                {
                    sw.WriteLine(FormattableString.Invariant($"getElevation: {dHeight},"));
                }
                else
                {
                    string sHeight = layer.Height.HeightExpression;
                    sw.WriteLine("getElevation: f => " + sHeight + ",");
                }
            }
        }

        /// <summary>
        /// Chooses how a layer meets the terrain by adding or removing the terrain extension and
        /// writing terrainDrawMode, then writes extrusion and elevationScale. Vector, scenegraph
        /// and column layers may be absolute, offset or draped. BitmapLayer and TileLayer are only
        /// ever draped.
        /// </summary>
        private void ProcessLayerHeight(MapVisualizationModel model, LayerModel layer, StringWriter sw)
        {
            // The same text is compared when adding or removing an extension and is written into
            // the extensions array, so it must match exactly.
            var terrainEx = "new _TerrainExtension()";
            var colType = layer.ThreeDLayerType.ToLower().Contains("column");
            if ((layer.Style.StyleType.ToLower() == "vector" || layer.ThreeDLayerType.ToLower().Contains("scenegraph")) || colType)
            {
                // With absolute height, or with no visible elevation source, there is no terrain
                // to follow, so the extension is removed.
                if (layer.Height.Absolute || !model.HasVisibleElevationSource())
                {
                    //remove terrain plugin, are default is offset
                    layer.RemoveExtension(terrainEx);
                }
                else if (layer.Height.RelativeToTerrain && model.HasVisibleElevationSource())
                {
                    //keep the offset mode
                    layer.AddExtension(terrainEx);
                    sw.WriteLine("terrainDrawMode: 'offset',");
                }
                else if (layer.Height.Drape && model.HasVisibleElevationSource())
                {
                    layer.AddExtension(terrainEx);
                    sw.WriteLine("terrainDrawMode: 'drape',");
                }
                // extruded is always written for these layer types. A height is only written when
                // the layer is not draped and is either extruded or a column layer.
                sw.WriteLine("extruded: " + (layer.Height.Extrude).ToString().ToLower() + ",");
                if (!layer.Height.Drape && (layer.Height.Extrude || colType))
                {
                    WriteHeightExpression(layer, sw);
                }
            }
            else if (layer.ThreeDLayerType.ToLower() == "bitmaplayer") //raster
            {
                // Bitmap rasters follow the terrain by draping when their height is relative and
                // an elevation source is visible.
                if (layer.Height.Absolute)
                {
                    //remove terrain plugin, are default is offset
                    layer.RemoveExtension(terrainEx);
                }
                else if (layer.Height.RelativeToTerrain && model.HasVisibleElevationSource())
                {
                    layer.AddExtension(terrainEx);
                    sw.WriteLine("terrainDrawMode: 'drape',");
                }
            }
            else if (layer.ThreeDLayerType.ToLower() == "tilelayer") // raster tiless
            {
                // Tiled rasters follow the same rule as bitmaps.
                if (layer.Height.Absolute)
                {
                    //remove terrain plugin, are default is offset
                    layer.RemoveExtension(terrainEx);
                }
                else if (layer.Height.RelativeToTerrain && model.HasVisibleElevationSource())
                {
                    layer.AddExtension(terrainEx);
                    sw.WriteLine("terrainDrawMode: 'drape',");
                }
            }

            // Written for every layer type, after the branch.
            sw.WriteLine(FormattableString.Invariant($"elevationScale: {layer.Height.HeightScale},"));
        }

        /// <summary>
        /// Asks the host for the screen DPI. It falls back to 96 when the answer is not an integer
        /// or the call throws.
        /// </summary>
        private int GetDpi()
        {
            try
            {
                if (int.TryParse(_application.EvalMapBasicCommand("SystemInfo(SYS_INFO_DPI)"), out var dpi))
                {
                    return dpi;
                }
            }
            catch (Exception)
            {
            }
            return 96;
        }

        /// <summary>
        /// Writes visibility, opacity and, for vector and column styles, stroke, fill, point, label
        /// and icon settings. Visible themes are run first, and each one may replace an accessor
        /// expression. A non-null expression is used instead of the plain style value, and a layer
        /// property with the same name suppresses the line entirely. Theme arrays go to
        /// themesString.
        /// </summary>
        private void ProcessLayerStyle(MapVisualizationModel model, LayerModel layer, StringWriter sw, ref string themesString)
        {
            // The DPI is read once per layer and reused for every pixel conversion below.
            var dpi = GetDpi();
            sw.WriteLine("visible: " + (layer.Style.Visible).ToString().ToLower() + ",");
            sw.WriteLine(FormattableString.Invariant($"opacity: {layer.Style.Opacity},"));

            if (layer.Style.StyleType.ToLower() == "raster")
            {
                // no style for raster
            }
            else if (layer.Style.StyleType.ToLower() == "vector" || layer.Style.StyleType == "column")
            {
                string getLineColor = null;
                string getLineWidth = null;
                string getFillColor = null;
                string getIcon = null;
                string getIconMapping = null;
                string getIconAngle = null;
                string getPointRadius = null;
                bool filled = layer.Style.Filled;
                bool stroked = layer.Style.Stroked;
                string symbStr = null;
                if (layer.Style.Themes.Count > 0)
                {
                    foreach (var theme in layer.Style.Themes)
                    {
                        // Reset before each theme, because GetThemeIconsMapping appends to it.
                        // Only the last theme's mapping survives, and it is empty if that last
                        // theme is hidden.
                        getIconMapping = "";
                        ProcessTheme(layer, theme, layer.PrimaryDatasource.DominantObjectType,
                        ref getLineColor, ref getLineWidth, ref getFillColor, ref getIcon, ref getIconMapping, ref getIconAngle, ref getPointRadius, ref themesString,
                        ref filled, ref stroked, ref symbStr);
                    }
                }
                sw.WriteLine("stroked: " + (stroked).ToString().ToLower() + ",");
                if (!layer.HasProperty("getLineColor"))
                {
                    if (getLineColor != null)
                        sw.WriteLine("getLineColor: " + getLineColor + ",");
                    else
                        sw.WriteLine("getLineColor: [" + layer.Style.LineColor + "],");
                }
                if (!layer.HasProperty("getLineWidth"))
                {
                    if (getLineWidth != null)
                        sw.WriteLine(FormattableString.Invariant($"getLineWidth: {getLineWidth},"));
                    else
                        sw.WriteLine(FormattableString.Invariant($"getLineWidth: [{LineWidthToPixels(layer.Style.LineThickness, dpi)}],"));
                }
                sw.WriteLine("lineWidthUnits: \"pixels\",");
                sw.WriteLine("filled: " + (filled).ToString().ToLower() + ",");
                // Scenegraph symbols use a 3D model file and get getColor, getScale,
                // getOrientation and getTranslation instead of getFillColor.
                if (layer.Style.SymbolType == "scenegraph")
                {
                    sw.WriteLine("scenegraph: \"" + layer.Style.SymbolShape.Replace("\\", "/") + "\",");
                    if (!layer.HasProperty("getColor"))
                    {
                        if (getFillColor != null)//take from legacy if not set do not take the point symbol
                            sw.WriteLine("getColor: " + getFillColor + ",");
                        else
                            sw.WriteLine("getColor: [" + layer.Style.FillColor + "],");
                    }
                    if (!layer.HasProperty("getScale"))
                    {
                        // A numeric scale becomes a uniform vector, so "2" gives getScale: f =>
                        // [2, 2, 2],. Any other text is used as the body of the accessor.
                        if (double.TryParse(layer.Style.SymbolSizeScale, out double s))
                        {
                            sw.WriteLine(string.Format(CultureInfo.InvariantCulture, "getScale: f => [{0}, {1}, {2}],", s, s, s));
                        }
                        else
                        {
                            sw.WriteLine("getScale: f => " + layer.Style.SymbolSizeScale + ",");
                        }
                    }
                    if (!layer.HasProperty("getOrientation"))
                    {
                        sw.WriteLine("getOrientation: f => " + layer.Style.SymbolShapeOrientation + ",");
                    }
                    if (!layer.HasProperty("getTranslation"))
                    {
                        sw.WriteLine("getTranslation: f => " + layer.Style.SymbolTranslation + ",");
                    }
                }
                else if (!layer.HasProperty("getFillColor"))
                {
                    if (getFillColor != null)//take from legacy if not set do not take the point symbol
                        sw.WriteLine("getFillColor: " + getFillColor + ",");
                    else
                        sw.WriteLine("getFillColor: [" + layer.Style.FillColor + "],");
                }

                // Wireframe is written only for area data or column styles.
                if (layer.PrimaryDatasource?.DominantObjectType.ToLower() == "area" || layer.Style.StyleType == "column")
                {
                    sw.WriteLine("wireframe: " + (layer.Style.Wireframe).ToString().ToLower() + ",");
                }
                // Point layers use getPointRadius, or radius for column styles. The size comes
                // from the theme accessor or from the symbol size converted to pixels.
                if (layer.PrimaryDatasource?.DominantObjectType.ToLower() == "point")
                {
                    string pointRadius = "getPointRadius";
                    if (layer.Style.StyleType == "column")
                        pointRadius = "radius";
                    if (!layer.HasProperty(pointRadius))
                    {
                        if (getPointRadius != null)
                            sw.WriteLine(pointRadius + ": " + getPointRadius + ",");
                        else
                            sw.WriteLine(FormattableString.Invariant($"{pointRadius}: {PointsToPixels(layer.Style.SymbolSize, dpi)},"));
                    }
                    // Column layers stop here and get no labels or icons.
                    if (layer.Style.StyleType == "column")
                        return;
                    // Auto labels combine with a circle or icon symbol as "circle+text" or
                    // "icon+text". With no symbol type, the point type is "text" alone.
                    if ((layer.Style.SymbolType == "circle" || layer.Style.SymbolType == "icon") && (layer.LabelProperties?.AutoLabel ?? false))
                    {
                        sw.WriteLine("pointType: \"" + layer.Style.SymbolType + "+text\",");
                    }
                    else if (string.IsNullOrWhiteSpace(layer.Style.SymbolType) && (layer.LabelProperties?.AutoLabel ?? false))
                    {
                        sw.WriteLine("pointType: \"text\",");
                    }
                    else
                    {
                        sw.WriteLine("pointType: \"" + layer.Style.SymbolType + "\",");
                    }

                    if (layer.LabelProperties?.AutoLabel ?? false)
                    {
#pragma warning disable S1481 // Unused local variables should be removed
                        // Label settings are written only when there is a label expression. Each
                        // accessor gives way to a layer property with the same name, and the font
                        // size, colours, border, alignment, anchor, word break, width, offset,
                        // angle, weight and halo are read from LabelProperties.
                        if (layer.LabelProperties?.LabelExpression != null)
                        {
                            string srt = layer.LabelProperties.LabelExpression;
                            if (!layer.HasProperty("getText"))
                                sw.WriteLine("getText: f => " + srt + ",");
                            sw.WriteLine("textCharacterSet: \"auto\",");

                            if (!layer.HasProperty("getTextSize"))
                                sw.WriteLine(FormattableString.Invariant($"getTextSize: {layer.LabelProperties.LabelFont.Size},"));
                            sw.WriteLine(FormattableString.Invariant($"textSizeScale: 1,"));
                            if (!layer.HasProperty("getTextColor"))
                                sw.WriteLine("getTextColor : [" + layer.LabelProperties.LabelFont.ForegroundColor + "],");

                            if (layer.LabelProperties.LabelFont.BackgroundColorSelected)
                            {
                                if (!layer.HasProperty("getTextBackgroundColor"))
                                    sw.WriteLine("getTextBackgroundColor : [" + layer.LabelProperties.LabelFont.BackgroundColor + "],");
                                sw.WriteLine("textBackground: true,");
                            }

                            if (layer.LabelProperties.LabelFont.BorderColorSelected)
                            {
                                if (!layer.HasProperty("getTextBorderColor"))
                                    sw.WriteLine("getTextBorderColor : [" + layer.LabelProperties.LabelFont.BorderColor + "],");
                                if (!layer.HasProperty("getTextBorderWidth"))
                                    sw.WriteLine($"getTextBorderWidth: {layer.LabelProperties.LabelFont.BorderSize},");
                            }

                            sw.WriteLine("textFontFamily : \"" + layer.LabelProperties.LabelFont.Name + "\",");

                            // Bottom maps to "bottom", Center to "center", and any other value to
                            // "top".
                            var align = (layer.LabelProperties.LableAlignmentBaseLineLabel == LabelProperties.AlignmentBaseLine.Bottom) ? "bottom" :
                                (layer.LabelProperties.LableAlignmentBaseLineLabel == LabelProperties.AlignmentBaseLine.Center) ? "center" : "top";

                            if (!layer.HasProperty("getTextAlignmentBaseline"))
                                sw.WriteLine("getTextAlignmentBaseline : \"" + align + "\",");

                            var anchor = (layer.LabelProperties.LabelAnchor == LabelProperties.Anchor.Start) ? "start" :
                                (layer.LabelProperties.LabelAnchor == LabelProperties.Anchor.Middle) ? "middle" : "end";
                            if (!layer.HasProperty("getTextAnchor"))
                                sw.WriteLine("getTextAnchor : \"" + anchor + "\",");

                            var word = (layer.LabelProperties.LabelWordBreak == LabelProperties.WordBreak.BreakAll) ? "break-all" : "break-word";

                            sw.WriteLine("textWordBreak : \"" + word + "\",");

                            sw.WriteLine($"textMaxWidth : {layer.LabelProperties.Maxwidth},");
                            // A pixel offset is written only when it is not zero on both axes.
                            if (layer.LabelProperties.LabelOffsetX != 0 || layer.LabelProperties.LabelOffsetY != 0)
                            {
                                if (!layer.HasProperty("getTextPixelOffset"))
                                    sw.WriteLine($"getTextPixelOffset : [{layer.LabelProperties.LabelOffsetX}, {layer.LabelProperties.LabelOffsetY}],");
                            }

                            if (!layer.HasProperty("getTextAngle"))
                                sw.WriteLine(FormattableString.Invariant($"getTextAngle : {layer.LabelProperties.Rotation},"));

                            // The font style is read as bit flags, and bit 1 means bold. A style
                            // of "3" gives 3 & 1 = 1, which is bold. A style that is not a number
                            // sets no weight.
                            if (int.TryParse(layer.LabelProperties.LabelFont.Style, out var fstyle))
                            {
                                if ((fstyle & 1) != 0)
                                    sw.WriteLine("textFontWeight : \"bold\",");
                            }

                            // Outline width and colour are written together with sdf font
                            // settings, which deck.gl text needs for outlines to show.
                            if (layer.LabelProperties.Halo)
                            {
                                sw.WriteLine($"textFontSettings : {{sdf: true}},");
                                sw.WriteLine(FormattableString.Invariant($"textOutlineWidth : {layer.LabelProperties.HaloWidth},"));
                                sw.WriteLine("textOutlineColor : [" + layer.LabelProperties.HaloColor + "],");
                            }
                        }
#pragma warning restore S1481 // Unused local variables should be removed
                    }

                    //need to specify sybltype=""icon"" else will get the points.png standard symbol
                    string symbShape;
                    // The theme's first symbol, when there is one, is used instead of the layer's
                    // own. The part before ':' names the font or file, so "TeltaTro Symbols:35"
                    // gives "TeltaTro Symbols".
                    if (string.IsNullOrEmpty(symbStr))
                        symbShape = layer.Style.SymbolShape.Split(':')[0];
                    else symbShape = symbStr.Split(':')[0];

                    string symb = symbShape.Split(':')[0];
                    if (layer.Style.SymbolType == "icon" && !string.IsNullOrEmpty(symb))
                    {
                        string atlas = "";
                        // A custom symbol is looked up by file name in the host's custom symbol
                        // folder and its subfolders. The first match is copied into the cache's
                        // customsymbol folder and used as the atlas. If anything fails, the atlas
                        // stays empty.
                        if (layer.Style.CustomSymbol)
                        {
                            try
                            {
                                var files = System.IO.Directory.GetFiles(_application.EvalMapBasicCommandEx("LocateFile$(LOCATE_CUSTSYMB_DIR)", true), symb, System.IO.SearchOption.AllDirectories);
                                var customSymbolFolder = System.IO.Path.Combine(model.CacheLocation, "customsymbol");
                                System.IO.Directory.CreateDirectory(customSymbolFolder);
                                if (files.Length > 0)
                                {
                                    var customSymbolFile = System.IO.Path.Combine(customSymbolFolder, symb);
                                    if (System.IO.File.Exists(files[0]))
                                        System.IO.File.Copy(files[0], customSymbolFile, true);
                                    customSymbolFile = PathUtil.GetRelativePath(customSymbolFile, BasePath);
                                    atlas = customSymbolFile.Replace('\\', '/');
                                }
                            }
                            catch (Exception)
                            {
                            }
                        }
                        else
                        {
                            if (symb.Trim().ToLower() == "teltatro3") //special case used for arrows
                                symb = "TeltaTro Symbols";
                            var s = new string(symb.Where(c => !char.IsWhiteSpace(c)).ToArray());
                            // Font symbols use one atlas image per font and DPI. "TeltaTro
                            // Symbols" at 96 DPI becomes TeltaTroSymbols_96.png in the cache
                            // folder.
                            var atlasFile = System.IO.Path.Combine(model.CacheLocation, s + $"_{dpi}" + ".png");
                            atlas = PathUtil.GetRelativePath(atlasFile, BasePath).Replace('\\', '/');

                            // An existing atlas is reused, so it is rendered at most once for each
                            // font and DPI.
                            if (!System.IO.File.Exists(atlasFile)) // already exists it wont be overwritten
                                _application.SaveSymbolsetIcon(symb, atlasFile);
                        }
                        sw.WriteLine("iconAtlas: \"" + atlas + "\",");

                        // Each icon accessor defaults to the layer style: a fixed icon key, the
                        // symbol size in pixels, the fill colour and the rotation. Theme accessors
                        // replace the defaults when set.
                        var GetIcon = string.IsNullOrEmpty(getIcon) ? "f => \"" + GetFormattedSymbolShape(layer.Style.SymbolShape) + "\"" : getIcon;
                        if (!layer.HasProperty("getIcon"))
                            sw.WriteLine("getIcon: " + GetIcon + ",");

                        var GetIconSize = string.IsNullOrEmpty(getPointRadius) ? FormattableString.Invariant($"{PointsToPixels(layer.Style.SymbolSize, dpi)}") : getPointRadius;
                        if (!layer.HasProperty("getIconSize"))
                            sw.WriteLine("getIconSize: " + GetIconSize + ",");

                        var GetIconColor = string.IsNullOrEmpty(getFillColor) ? "[" + layer.Style.FillColor + "]" : getFillColor;
                        if (!layer.HasProperty("getIconColor"))
                            sw.WriteLine("getIconColor: " + GetIconColor + ",");

                        var GetIconAngle = !string.IsNullOrEmpty(getIconAngle) ? getIconAngle : (layer.Style.SymbolRotation.ToString(CultureInfo.InvariantCulture) ?? "");
                        if (!layer.HasProperty("getIconAngle"))
                            sw.WriteLine("getIconAngle: " + GetIconAngle + ",");

                        // Without a theme mapping, the mapping holds only the layer's own symbol,
                        // under the same key that getIcon uses.
                        var GetIconMapping = string.IsNullOrEmpty(getIconMapping) ? "{" + GetIconMappingString(layer.Style.SymbolShape, layer.Style.CustomSymbol, layer.Style.CustomSymbolImageSize) + "}" : getIconMapping;
                        sw.WriteLine("iconMapping: " + GetIconMapping + ",");
                    }
                }
            }
        }

        /// <summary>
        /// Appends the range table for the current theme, for example "const theme1_values = [
        /// {s:0,e:10}, {s:10,e:20}];". With IgnoreZerosOrNull, a leading {s:0,e:0} entry shifts
        /// every bin up by one index.
        /// </summary>
        private void GetRangeValues(LayerModel layer, Theme theme, ref string themesString)
        {
            using (var swTheme = new StringWriter())
            {
                swTheme.Write($"const theme{_themeCounter}_values = [");
                string delim = "";
                if (theme.IgnoreZerosOrNull)
                {
                    swTheme.Write(FormattableString.Invariant($"{delim} {{s:0,e:0}}"));
                    delim = ",";
                }
                foreach (var bin in theme.Bins)
                {
                    swTheme.Write(FormattableString.Invariant($"{delim} {{s:{bin.RangeStart},e:{bin.RangeEnd}}}"));
                    delim = ",";
                }
                swTheme.WriteLine("];");
                themesString += swTheme.ToString();
            }
        }

        /// <summary>
        /// Appends the unique values as single-quoted strings, with embedded quotes escaped. Bins
        /// "A" and "O'Neil" give ['A','O\'Neil']. IgnoreZerosOrNull adds a leading 0 entry.
        /// </summary>
        private void GetUniqueValues(LayerModel layer, Theme theme, ref string themesString)
        {
            using (var swTheme = new StringWriter())
            {
                swTheme.Write($"const theme{_themeCounter}_values = [");
                string delim = "";
                if (theme.IgnoreZerosOrNull)
                {
                    swTheme.Write(FormattableString.Invariant($"{delim} {'0'}"));
                    delim = ",";
                }
                foreach (var bin in theme.Bins)
                {
                    swTheme.Write(FormattableString.Invariant($"{delim}'{bin.Value.Replace("'", "\\'")}'"));
                    delim = ",";
                }
                swTheme.WriteLine("];");
                themesString += swTheme.ToString();
            }
        }

        /// <summary>
        /// Writes one line colour per bin, plus a leading transparent white entry when zeros are
        /// ignored and a trailing default colour. The array is one entry longer than the values
        /// array.
        /// </summary>
        private void GetThemeLineColors(LayerModel layer, Theme theme, ref string themesString)
        {
            using (var swTheme = new StringWriter())
            {
                swTheme.WriteLine($"const theme{_themeCounter}_lineColors = [");
                string delim = "";
                if (theme.IgnoreZerosOrNull)
                {
                    swTheme.WriteLine(delim + " [255,255,255,0]");
                    delim = ",";
                }
                foreach (var bin in theme.Bins)
                {
                    swTheme.WriteLine(delim + " [" + bin.Style.LineColor + "]");
                    delim = ",";
                }
                swTheme.WriteLine(delim + " [" + theme.DefaultStyle.LineColor + "]");
                swTheme.WriteLine("];");
                themesString += swTheme.ToString();
            }
        }

        /// <summary>
        /// Convert Point size to pixels
        /// </summary>
        /// <param name="width">width in Points</param>
        /// <param name="dpi"> the render area dots per inch : dpi number</param>
        /// <returns></returns>
        public static double LineWidthToPixels(double width, double dpi)
        {
            //linewidths below 10 are 1 to 1
            if (width <= 10)
                return width;
            //greater than 10 are in the range: points/10 +10
            return PointsToPixels((width - 10) / 10, dpi);
        }

        /// <summary>
        /// Convert Point size to pixels
        /// </summary>
        /// <param name="points">size in Points</param>
        /// <param name="dpi"> the render area dots per inch : dpi number</param>
        /// <returns></returns>
        public static double PointsToPixels(double points, double dpi)
        {
            // 72 points make an inch, so 12 points at 96 DPI is 12 / 72 * 96 = 16 pixels.
            return points / 72 * dpi;
        }

        /// <summary>
        /// Widths go through LineWidthToPixels. Thickness 2 stays 2, while thickness 30 becomes (30
        /// - 10) / 10 = 2 points, which is about 2.67 pixels at 96 DPI. Bins of 2 and 30 with a
        /// default of 1 therefore give about [2,2.67,1].
        /// </summary>
        private void GetThemeLineWidths(LayerModel layer, Theme theme, ref string themesString)
        {
            var dpi = GetDpi();
            using (var swTheme = new StringWriter())
            {
                swTheme.Write($"const theme{_themeCounter}_lineWidths = [");
                string delim = "";
                // Like the colour arrays, widths, sizes, angles and symbols get a leading entry
                // for ignored zeros, taken from the default style, so their indices match the
                // values array.
                if (theme.IgnoreZerosOrNull)
                {
                    swTheme.Write(FormattableString.Invariant($"{delim}{LineWidthToPixels(theme.DefaultStyle.LineThickness,dpi)}"));
                    delim = ",";
                }
                foreach (var bin in theme.Bins)
                {
                    swTheme.Write(FormattableString.Invariant($"{delim}{LineWidthToPixels(bin.Style.LineThickness,dpi)}"));
                    delim = ",";
                }
                swTheme.Write(FormattableString.Invariant($"{delim}{LineWidthToPixels(theme.DefaultStyle.LineThickness,dpi)}"));
                swTheme.WriteLine("];");
                themesString += swTheme.ToString();
            }
        }
        private static string RemoveSpecialCharacters(string str)
        {
            // Keeps only letters, digits and underscores, so the name works as an icon key.
            // "TeltaTro Symbols:35" becomes "TeltaTroSymbols_35".
            return System.Text.RegularExpressions.Regex.Replace(str, "[^a-zA-Z0-9_]+", "", System.Text.RegularExpressions.RegexOptions.Compiled);
        }
        /// <summary>
        /// Gives the icon key for a symbol. getIcon, the themeN_symbols arrays and the iconMapping
        /// keys all use it, so they match each other. An empty shape falls back to the default
        /// shape.
        /// </summary>
        private string GetFormattedSymbolShape(string symbolShape)
        {
            if (string.IsNullOrEmpty(symbolShape))
                symbolShape = LayerStyle.DefaultSymbolShape;
            var s = new string((symbolShape.Replace(':', '_') ?? "")
                .Where(c => !char.IsWhiteSpace(c)).ToArray());
            s = RemoveSpecialCharacters(s);
            return s;
        }

        /// <summary>
        /// Builds one iconMapping entry, "key: { x, y: 0, width, height, mask }". Font symbols are
        /// 128-pixel cells with mask true, so deck.gl tints them with getIconColor. Custom images
        /// keep their own colours and use their image size.
        /// </summary>
        private string GetIconMappingString(string symbolShape, bool bCustom, System.Drawing.Size customImageSize)
        {
            if (string.IsNullOrEmpty(symbolShape))
                symbolShape = LayerStyle.DefaultSymbolShape;
            // A shape without ':' gets code 32, which gives x 0. A code that does not parse leaves
            // offset at 0 from TryParse.
            string offsetString = symbolShape.Contains(":") ? symbolShape.Split(':')[1] : $"{32}";
            string fontName = symbolShape.Split(':')[0];
            string symbolName = GetFormattedSymbolShape(symbolShape);
            if (long.TryParse(offsetString, out long offset))
            {
                int correction = 32;
                if (fontName.ToLower().Equals("teltatro3"))
                    correction--;
                // Shifts the glyph code down to its zero-based atlas cell, with each cell 128
                // pixels wide: "TeltaTro Symbols:35" gives x = (35 - 32) * 128 = 384. For
                // "teltatro3" the base is 31, so code 35 gives x = (35 - 31) * 128 = 512.
                offset = (offset - correction) * 128;
            }
            var mask = bCustom ? "false" : "true";
            var width = bCustom ? $"{customImageSize.Width}" : "128";
            var height = bCustom ? $"{customImageSize.Height}" : "128";
            return symbolName + FormattableString.Invariant($": {{ x:{offset}, y: 0, width: {width},height: {height}, mask: {mask}}}");
        }

        /// <summary>
        /// Writes an object body with one mapping per bin that has a shape, plus the default
        /// style's. It appends to the string passed in, which ProcessTheme gives as getIconMapping,
        /// not as the themes string.
        /// </summary>
        private void GetThemeIconsMapping(LayerModel layer, Theme theme, ref string themesString)
        {
            using (var swTheme = new StringWriter())
            {
                swTheme.WriteLine("{");

                string delim = "";
                foreach (var bin in theme.Bins)
                {
                    if (!string.IsNullOrEmpty(bin.Style.SymbolShape))
                    {
                        swTheme.Write(FormattableString.Invariant($"{delim}{GetIconMappingString(bin.Style.SymbolShape, bin.Style.CustomSymbol, bin.Style.CustomSymbolImageSize)}"));
                        delim = ",";
                    }
                }
                swTheme.Write(FormattableString.Invariant($"{delim}{GetIconMappingString(theme.DefaultStyle.SymbolShape, theme.DefaultStyle.CustomSymbol, theme.DefaultStyle.CustomSymbolImageSize)}"));
                swTheme.WriteLine("}");
                themesString += swTheme.ToString();
            }
        }

        /// <summary>
        /// Writes the icon key for each bin, with the same leading and trailing default entries as
        /// the colour arrays, so a value's index finds its symbol.
        /// </summary>
        private void GetThemeIconsMappingName(LayerModel layer, Theme theme, ref string themesString)
        {
            using (var swTheme = new StringWriter())
            {
                swTheme.Write($"const theme{_themeCounter}_symbols = [");
                string delim = "";
                if (theme.IgnoreZerosOrNull)
                {
                    swTheme.Write(delim + " \"" + GetFormattedSymbolShape(theme.DefaultStyle.SymbolShape) + "\"");
                    delim = ",";
                }
                foreach (var bin in theme.Bins)
                {
                    swTheme.Write(delim + " \"" + GetFormattedSymbolShape(bin.Style.SymbolShape) + "\"");
                    delim = ",";
                }

                swTheme.Write(delim + " \"" + GetFormattedSymbolShape(theme.DefaultStyle.SymbolShape) + "\"");
                swTheme.WriteLine("];");
                themesString += swTheme.ToString();
            }
        }

        /// <summary>
        /// Symbol sizes are converted from points to pixels at the current DPI, so 12 points gives
        /// 16 at 96 DPI.
        /// </summary>
        private void GetThemeSymbolSize(LayerModel layer, Theme theme, ref string themesString)
        {
            var dpi = GetDpi();
            using (var swTheme = new StringWriter())
            {
                swTheme.Write($"const theme{_themeCounter}_symbolSizes = [");
                string delim = "";
                if (theme.IgnoreZerosOrNull)
                {
                    swTheme.Write(FormattableString.Invariant($"{delim}{PointsToPixels(theme.DefaultStyle.SymbolSize,dpi)}"));
                    delim = ",";
                }
                foreach (var bin in theme.Bins)
                {
                    swTheme.Write(FormattableString.Invariant($"{delim}{PointsToPixels(bin.Style.SymbolSize,dpi)}"));
                    delim = ",";
                }
                swTheme.Write(FormattableString.Invariant($"{delim}{PointsToPixels(theme.DefaultStyle.SymbolSize,dpi)}"));
                swTheme.WriteLine("];");
                themesString += swTheme.ToString();
            }
        }

        /// <summary>
        /// Angles are written as given, aligned with the values array in the same way.
        /// </summary>
        private void GetThemeSymbolRotation(LayerModel layer, Theme theme, ref string themesString)
        {
            using (var swTheme = new StringWriter())
            {
                swTheme.Write($"const theme{_themeCounter}_symbolAngles = [");
                string delim = "";
                if (theme.IgnoreZerosOrNull)
                {
                    swTheme.Write(FormattableString.Invariant($"{delim}{theme.DefaultStyle.SymbolRotation}"));
                    delim = ",";
                }
                foreach (var bin in theme.Bins)
                {
                    swTheme.Write(FormattableString.Invariant($"{delim}{bin.Style.SymbolRotation}"));
                    delim = ",";
                }
                swTheme.Write(FormattableString.Invariant($"{delim}{theme.DefaultStyle.SymbolRotation}"));
                swTheme.WriteLine("];");
                themesString += swTheme.ToString();
            }
        }

        /// <summary>
        /// Fill colours follow the same layout as the line colours: an optional transparent leading
        /// entry, one per bin, then the default.
        /// </summary>
        private void GetThemeFillColors(LayerModel layer, Theme theme, ref string themesString)
        {
            using (var swTheme = new StringWriter())
            {
                swTheme.WriteLine($"const theme{_themeCounter}_fillColors = [");
                string delim = "";
                if (theme.IgnoreZerosOrNull)
                {
                    swTheme.WriteLine(delim + " [255,255,255,0]");
                    delim = ",";
                }
                foreach (var bin in theme.Bins)
                {
                    swTheme.WriteLine(delim + " [" + bin.Style.FillColor + "]");
                    delim = ",";
                }
                swTheme.WriteLine(delim + " [" + theme.DefaultStyle.FillColor + "]");
                swTheme.WriteLine("];");
                themesString += swTheme.ToString();
            }
        }

        /// <summary>
        /// Writes the arrays for one theme and sets the accessor expressions that ProcessLayerStyle
        /// later writes. Each accessor passes f.properties.&lt;Expression&gt; and this theme's
        /// arrays to a page helper. A later visible theme overwrites whatever an earlier one set.
        /// </summary>
        private void ProcessTheme(LayerModel layer, Theme theme, string dominantObjectType,
        ref string getLineColor, ref string getLineWidth, ref string getFillColor, ref string getIcon, ref string getIconMapping, ref string getIconAngle, ref string getPointRadius, ref string themesString,
        ref bool filled, ref bool stroked, ref string symbolShape)
        {
            // Hidden themes do not use up a number.
            if (!theme.Visible)
                return;
            // Raised before any array is written, so the arrays and the accessors built below
            // share the same number.
            _themeCounter += 1;

            // Graduated themes write sizes and symbols and use fixed defaults for the icon and
            // fill colour.
            if (theme.Type.ToLower() == "graduated")
            {
                GetThemeSymbolSize(layer, theme, ref themesString);
                GetThemeIconsMappingName(layer, theme, ref themesString);
                GetThemeIconsMapping(layer, theme, ref getIconMapping);
                getIcon = "f => \"" + GetFormattedSymbolShape(theme.DefaultStyle.SymbolShape) + "\"";
                getFillColor = "[" + theme.DefaultStyle.FillColor + "]";
                symbolShape = (theme.Bins.Count > 0) ? theme.Bins[0].Style.SymbolShape : theme.DefaultStyle.SymbolShape;
            }

            // Range themes look up the bin by value range. For theme 3 with expression "pop", the
            // fill accessor becomes f => getRangedThemeColor(f.properties.pop, theme3_values,
            // theme3_fillColors).
            if (theme.Type.ToLower() == "ranges")
            {
                GetRangeValues(layer, theme, ref themesString);
                GetThemeFillColors(layer, theme, ref themesString);
                GetThemeLineColors(layer, theme, ref themesString);
                GetThemeLineWidths(layer, theme, ref themesString);
                GetThemeSymbolSize(layer, theme, ref themesString);
                GetThemeIconsMappingName(layer, theme, ref themesString);
                GetThemeIconsMapping(layer, theme, ref getIconMapping);
                symbolShape = (theme.Bins.Count > 0) ? theme.Bins[0].Style.SymbolShape : theme.DefaultStyle.SymbolShape;
                if (dominantObjectType.ToLower() == "point")
                {
                    getIcon = FormattableString.Invariant($"f => getRangedIcon(f.properties.{theme.Expression}, theme{_themeCounter}_values, theme{_themeCounter}_symbols)");

                    GetThemeSymbolRotation(layer, theme, ref themesString);

                    getIconAngle = FormattableString.Invariant($"f => getRangedAngle(f.properties.{theme.Expression}, theme{_themeCounter}_values, theme{_themeCounter}_symbolAngles)");
                }

                if (dominantObjectType.ToLower() == "point" || dominantObjectType.ToLower() == "area")
                {
                    // VaryStyleBy removes the accessors it excludes. "line" keeps the plain fill,
                    // "size" keeps the plain line colour, and "color" keeps the plain widths and
                    // radius.
                    if (theme.VaryStyleBy.ToLower() != "line")
                    {
                        getFillColor = FormattableString.Invariant($"f => getRangedThemeColor(f.properties.{theme.Expression}, theme{_themeCounter}_values, theme{_themeCounter}_fillColors)");
                    }
                }

                // Column and scenegraph layers size their symbols in other ways, so no radius
                // accessor is set for them.
                if (dominantObjectType.ToLower() == "point" && theme.VaryStyleBy.ToLower() != "color" && layer.ThreeDLayerType.ToLower() != "columnlayer" && layer.ThreeDLayerType.ToLower() != "scenegraphlayer")
                {
                    getPointRadius = FormattableString.Invariant($"f => getRangedThemeSize(f.properties.{theme.Expression}, theme{_themeCounter}_values, theme{_themeCounter}_symbolSizes)");
                }

                if (dominantObjectType.ToLower() == "line" || dominantObjectType.ToLower() == "area" || dominantObjectType.ToLower() == "point")
                {
                    if (theme.VaryStyleBy.ToLower() != "size")
                    {
                        getLineColor = FormattableString.Invariant($"f => getRangedThemeColor(f.properties.{theme.Expression}, theme{_themeCounter}_values, theme{_themeCounter}_lineColors)");
                    }

                    if (theme.VaryStyleBy.ToLower() != "color")
                    {
                        getLineWidth = FormattableString.Invariant($"f => getRangedThemeWidth(f.properties.{theme.Expression}, theme{_themeCounter}_values, theme{_themeCounter}_lineWidths)");
                    }
                }
            }

            // Unique themes match exact values. Symbol arrays and the icon accessor are written
            // only when the theme varies by something other than colour.
            if (theme.Type.ToLower() == "unique")
            {
                GetUniqueValues(layer, theme, ref themesString);
                GetThemeFillColors(layer, theme, ref themesString);
                GetThemeLineColors(layer, theme, ref themesString);
                GetThemeLineWidths(layer, theme, ref themesString);
                GetThemeSymbolSize(layer, theme, ref themesString);
                if (theme.VaryStyleBy.ToLower() != "color")
                {
                    GetThemeIconsMappingName(layer, theme, ref themesString);
                    GetThemeIconsMapping(layer, theme, ref getIconMapping);
                    symbolShape = (theme.Bins.Count > 0) ? theme.Bins[0].Style.SymbolShape : theme.DefaultStyle.SymbolShape;
                }
                if (dominantObjectType.ToLower() == "point" && theme.VaryStyleBy.ToLower() != "color")
                {
                    getIcon = FormattableString.Invariant($"f => getUniqueThemeIcon(f.properties.{theme.Expression}, theme{_themeCounter}_values, theme{_themeCounter}_symbols)");
                }

                if (dominantObjectType.ToLower() == "point" || dominantObjectType.ToLower() == "area")
                {
                    if (theme.VaryStyleBy.ToLower() != "line")
                    {
                        getFillColor = FormattableString.Invariant($"f => getUniqueThemeColor(f.properties.{theme.Expression}, theme{_themeCounter}_values, theme{_themeCounter}_fillColors)");
                    }
                }

                if (dominantObjectType.ToLower() == "point")
                {
                    if (theme.VaryStyleBy.ToLower() != "color" && layer.ThreeDLayerType.ToLower() != "columnlayer" && layer.ThreeDLayerType.ToLower() != "scenegraphlayer")
                    {
                        getPointRadius = FormattableString.Invariant($"f => getUniqueThemeSize(f.properties.{theme.Expression}, theme{_themeCounter}_values, theme{_themeCounter}_symbolSizes)");
                    }
                    GetThemeSymbolRotation(layer, theme, ref themesString);
                    getIconAngle = FormattableString.Invariant($"f => getUniqueThemeAngle(f.properties.{theme.Expression}, theme{_themeCounter}_values, theme{_themeCounter}_symbolAngles)");
                }

                if (dominantObjectType.ToLower() == "line" || dominantObjectType.ToLower() == "area" || dominantObjectType.ToLower() == "point")
                {
                    if (theme.VaryStyleBy.ToLower() != "size")
                    {
                        getLineColor = FormattableString.Invariant($"f => getUniqueThemeColor(f.properties.{theme.Expression}, theme{_themeCounter}_values, theme{_themeCounter}_lineColors)");
                    }

                    if (theme.VaryStyleBy.ToLower() != "color")
                    {
                        getLineWidth = FormattableString.Invariant($"f => getUniqueThemeWidth(f.properties.{theme.Expression}, theme{_themeCounter}_values, theme{_themeCounter}_lineWidths)");
                    }
                }
            }

            // With bins, the layer is filled or stroked if any bin is. Without bins, the theme's
            // default style decides.
            if (theme.BinCount > 0)
            {
                filled = false;
                stroked = false;
                foreach (var bin in theme.Bins)
                {
                    if (bin.Style.Filled)
                        filled = true;
                    if (bin.Style.Stroked)
                        stroked = true;
                }
            }
            else
            {
                filled = theme.DefaultStyle.Filled;
                stroked = theme.DefaultStyle.Stroked;
            }
        }
    }
}
