/*
 * Builds a web map page by filling a template HTML file with generated JavaScript for MapLibre
 * sources and layers, deck-style terrain and mask layers, view settings, tooltips and theme lookup
 * tables. GenerateHtml is the entry point: it sets BasePath from the output file, writes the mask
 * layer, elevation sources and then the 2D and 3D layers into one writer, and collects theme
 * constant declarations in a separate string passed by reference through the style and theme
 * helpers. It then copies an optional script file, reads the template, swaps each configured
 * marker string for the matching generated text, and writes the result. The _themeCounter field
 * ties each batch of theme{n}_* constants to the accessor expressions that name them, so it is
 * reset per page and bumped once per visible theme before its arrays are written. Every data path
 * is made relative to BasePath, so BasePath has to be set before any layer is processed.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows;

namespace TeltaTro.ThreeD.Api
{
    /// <summary>
    /// Implements IWebGlProcessor for the "maplibre" toolkit and keeps per-call state (BasePath,
    /// _themeCounter), so one instance should generate one page at a time.
    /// </summary>
    public class JavaScriptMapLibreProcessor : IDisposable, IWebGlProcessor
    {
        /// <summary>
        /// Host application handle supplied to the constructor and returned read-only by
        /// Application.
        /// </summary>
        private TeltaTro.Types.IGartaTix _application;
        /// <summary>
        /// Folder from which GenerateHtml reads both the template HTML and the optional JavaScript
        /// file named by the model; each is combined with the model's file name through
        /// Path.Combine.
        /// </summary>
        private string _templateFolder = "";

        /// <summary>
        /// Reset to 0 at the start of GenerateHtml and incremented once per visible theme in
        /// ProcessTheme, so the second visible theme on a page writes theme2_values,
        /// theme2_fillColors and so on, and its accessor expressions refer to those same names.
        /// </summary>
        private int _themeCounter = 0;
        /// <summary>
        /// Set by the first Dispose call; Dispose(bool) does nothing but flip this flag.
        /// </summary>
        private bool _disposedValue;

        public TeltaTro.Types.IGartaTix Application
        {
            get
            {
                return _application;
            }
        }

        public string WebGlToolkit
        {
            get
            {
                return "maplibre";
            }
        }

        /// <summary>
        /// Directory of the HTML file being generated; the mask, layer, elevation and texture paths
        /// are all made relative to it so the page can load them by relative URL.
        /// </summary>
        public string BasePath { get; set; }

        /// <summary>
        /// Stores both arguments as given, with no checks; templateFolder is only used later when
        /// GenerateHtml builds file paths.
        /// </summary>
        public JavaScriptMapLibreProcessor(TeltaTro.Types.IGartaTix application, string templateFolder)
        {
            _application = application;
            _templateFolder = templateFolder;
        }

        public static string GetDirectoryPath(Assembly assembly)
        {
            return Path.GetDirectoryName(new Uri(assembly.CodeBase).LocalPath);
        }

        /// <summary>
        /// The disposing argument is ignored; the first call marks the instance disposed and later
        /// calls are no-ops.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!_disposedValue)
            {
                _disposedValue = true;
            }
        }

        // This code added to correctly implement the disposable pattern.
        public void Dispose()
        {
            // Do not change this code.  Put cleanup code in Dispose(bool disposing) above.
            Dispose(true);
        }

        /// <summary>
        /// Writes one layer property as a "name: value," line of a JavaScript object literal into
        /// sw, then recurses into its child properties so that they land at the same object level.
        /// A hidden property writes nothing and skips its children, but still takes part in
        /// extension bookkeeping.
        /// </summary>
        void ProcessProperty(LayerModel layer, LayerProperty p, StringWriter sw)
        {
            // Extension handling runs before the Hidden check on purpose: a visible property adds
            // its extension to the layer and a hidden one removes it, so toggling visibility also
            // toggles the extension that later gets written in the layer's extensions list.
            if (!String.IsNullOrWhiteSpace(p.Extensions))
            {
                if (!p.Hidden)
                    layer.AddExtension(p.Extensions);
                else
                    layer.RemoveExtension(p.Extensions);
            }

            if (p.Hidden)
                return;


            // A few fixed keys are renamed to camel-case accessor names. For fill_color, a
            // "function" output is written raw and anything else is wrapped in brackets, so a
            // value of 255,0,0 becomes getFillColor: [255,0,0],.
            if (p.Key == "fill_color")
            {
                if (p.OutputType == "function")
                {
                    sw.WriteLine("getFillColor: " + p.Value + ",");
                }
                else
                {
                    sw.WriteLine("getFillColor: [" + p.Value + "],");
                }
            }
            else
            if (p.Key == "line_color")
            {
                sw.WriteLine("getLineColor: [" + p.Value + "],");
            }
            else
            if (p.Key == "line_width")
            {
                sw.WriteLine("getLineWidth: [" + p.Value + "],");
            }
            else
            if (p.Key == "radius")
            {
                sw.WriteLine("getPointRadius: " + p.Value + ",");
            }
            else
            if (p.Key == "elevation")
            {
                // An empty elevation value is written as the literal null rather than leaving an
                // empty value after the colon.
                sw.WriteLine("getElevation: " + ( String.IsNullOrEmpty(p.Value) ? "null" : p.Value) + ",");
            }


            else
            if (p.OutputType == "number" || p.OutputType == "list" || p.OutputType == "function")
            {
                // Numbers, lists and functions are written unquoted; elevation_decoder is the only
                // key in this branch whose name is changed on output.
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
                // Lower-casing turns .NET-style True or False into JavaScript true or false.
                sw.WriteLine(p.Key + ": " + p.Value.ToLower() + ",");
            }
            else if (p.OutputType == "color")
            {
                // Colors are written as bracketed arrays, so 10,20,30 becomes [10,20,30].
                sw.WriteLine(p.Key + ": [" + p.Value.ToLower() + "],");
            }
            else if (p.OutputType == "string")
            {
                if (p.Key == "elevation_data")
                {
                    // Strings are wrapped in double quotes exactly as stored; elevation_data is
                    // renamed to elevationData.
                    sw.WriteLine("elevationData: \"" + p.Value + "\",");
                }
                else
                {
                    sw.WriteLine(p.Key + ": \"" + p.Value + "\",");
                }
            }
            else if (p.OutputType == "javascriptexpression")
            {
                // The stored value becomes the body of an arrow function over f; for example key
                // getRadius with value f.properties.r*2 gives getRadius: f=> f.properties.r*2,.
                sw.WriteLine(p.Key + ": f=> " + p.Value + ",");
            }

            // Children are processed for every non-hidden property, including ones whose
            // OutputType matched no branch above, and they write into the same writer as their
            // parent.
            foreach (LayerProperty a in p.Properties)
            {
                ProcessProperty(layer, a, sw);
            }

        }

        /// <summary>
        /// Returns true only after the HTML file is written. It returns false when the model has no
        /// template, when copying the script file fails (after showing a message box), or when any
        /// exception occurs, which is caught and logged to the console. Layer code is generated
        /// before the template check, so side effects on layers such as BoundsOverride and
        /// extension lists happen even on a false result.
        /// </summary>
        public bool GenerateHtml(MapVisualizationModel model, string htmlFile)
        {
            try
            {
                // Must be set before any layer is processed, because every relative data path
                // below is computed against it.
                BasePath = System.IO.Path.GetDirectoryName(htmlFile);
                //Generate a code string to add layers to basemap

                string layersCode = "";
                string themes = "";
                // Restarting the counter makes theme numbering begin at 1 for each generated page.
                _themeCounter = 0;

                // The mask layer, elevation sources and map layers are all written in sequence
                // into this one writer, and the result replaces the LayersMatch marker.
                using (StringWriter sw = new StringWriter(CultureInfo.InvariantCulture))
                {
                    // Get the location of the mask layer if there is one
                    string idx = model.GetMaskLayerId();

                    // A mask layer is written first when the model reports one, and its id is
                    // passed on so that later layers and elevation sources can reference it
                    // through maskId.
                    if (idx != null && idx != "")
                    {
                        ProcessMaskLayer(model, idx, sw);
                    }

                    // Elevation sources with no ThreeDLayerType are skipped, since their
                    // constructor line would have no layer type name.
                    foreach (var layer in model.ElevationSources)
                    {
                        if (!String.IsNullOrEmpty(layer.ThreeDLayerType))
                            ProcessElevationSource(model, layer, sw, idx);
                    }


                        // Both lists are walked from last to first, so Layers2D [A, B, C] is
                        // emitted as C, B, A and then the 3D layers follow. Because MapLibre's
                        // addLayer places each new layer above earlier ones by default, the first
                        // entry of each list ends up on top and 3D layers draw above 2D ones.
                        for (int i = model.Layers2D.Count - 1; i >= 0; i--)
                        {
                            LayerModel layer = model.Layers2D[i];

                            if (layer != null)
                            {
                                ProcessLayer(model, layer, sw, idx, ref themes);
                            }
                        }
                        for (int i = model.Layers3D.Count - 1; i >= 0; i--)
                        {
                            LayerModel layer = model.Layers3D[i];

                            if (layer != null)
                            {
                                ProcessLayer(model, layer, sw, idx, ref themes);
                            }
                        }
                    layersCode = sw.ToString();
                }

                // An empty template name ends the call here, before any file is copied or written.
                if (string.IsNullOrEmpty(model.Template))
                    return false;

                if (!string.IsNullOrEmpty(model.JavaScript))
                {
                    try
                    {
                        // The script is copied from the template folder to the output folder,
                        // overwriting any existing copy; if the copy throws, the user sees the
                        // message and no HTML is written.
                        string source = Path.Combine(_templateFolder, model.JavaScript);
                        string dest = Path.Combine(BasePath ?? string.Empty, model.JavaScript);
                        File.Copy(source, dest, true);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, Properties.Resources.IDS_ADDIN_NAME);
                        return false;
                    }
                }


                // The replacements below are plain string replacements, so every occurrence of
                // each marker is swapped, and a marker left empty in the model is simply not
                // replaced.
                string html = File.ReadAllText(Path.Combine(_templateFolder, model.Template));

                if (!string.IsNullOrEmpty(model.ViewMatch))
                {
                    // The Map view default is a maplibregl.Map constructor bound to the element
                    // with id 'map'. Other view types replace it with a view declaration.
                    // FormattableString.Invariant keeps decimal points in coordinates whatever the
                    // current culture.
                    string viewString = FormattableString.Invariant($"const map = new maplibregl.Map({{container: 'map', center: [{model.DefaultView.longitude},{model.DefaultView.latitude}], zoom: {model.DefaultView.zoom} }})");

                    if (model.ViewType != ViewType.Map)
                    {
                        if (model.ViewType == ViewType.Orthographic)
                        {
                            viewString = FormattableString.Invariant($"views: new OrthographicView({{id: 'ortho', near: {model.DefaultView.near}, far: {model.DefaultView.far}, controller: {{scrollZoom: false,  inertia: true}} }})");
                        }
                        else
                        if (model.ViewType == ViewType.Globe)
                        {
                            viewString = FormattableString.Invariant($"views: new _GlobeView({{id: 'globe', controller: true}})");
                        }
                        else
                        if (model.ViewType == ViewType.FirstPerson)
                        {
                            viewString = FormattableString.Invariant($"views: new FirstPersonView({{id: 'fpv', fovy: {model.DefaultView.fovy}, near: {model.DefaultView.near}, far: {model.DefaultView.far}, focalDistance: {model.DefaultView.focalDistance}}})");
                        }

                    }
                    html = html.Replace(model.ViewMatch, viewString);
                }

                if (!string.IsNullOrEmpty(model.ViewStateMatch))
                {
                    // Stays empty for the Map view type, so the ViewStateMatch marker is removed
                    // from the page in that case.
                    string viewstateString = "";
                    if (model.ViewType != ViewType.Map)
                    {
                        if (model.ViewType == ViewType.Orthographic)
                        {
                            viewstateString = FormattableString.Invariant($"initialViewState: {{ target: {model.DefaultView.target},  zoom: {model.DefaultView.zoom}, minZoom: {model.DefaultView.minZoom}, maxZoom: {model.DefaultView.maxZoom} }},\r\n");
                        }
                        else
                        if (model.ViewType == ViewType.Globe)
                        {
                            // G17 keeps latitude and longitude at round-trip precision; a null
                            // transitionDuration is written as the string 'auto'.
                            viewstateString = FormattableString.Invariant($"initialViewState: {{ latitude: {model.DefaultView.latitude:G17}, longitude: {model.DefaultView.longitude:G17}, zoom: {model.DefaultView.zoom}, minZoom: {model.DefaultView.minZoom}, maxZoom: {model.DefaultView.maxZoom}, transitionInterpolator: new deck.FlyToInterpolator({{speed: 1 }}), transitionDuration: {(model.DefaultView.transitionDuration?.ToString(CultureInfo.InvariantCulture) ?? "'auto'")} }},\r\n");
                        }
                        else
                        if (model.ViewType == ViewType.FirstPerson)
                        {
                            viewstateString = FormattableString.Invariant($"initialViewState: {{ latitude: {model.DefaultView.latitude:G17}, longitude: {model.DefaultView.longitude:G17}, pitch: {model.DefaultView.pitch}, bearing: {model.DefaultView.bearing}, maxPitch: {model.DefaultView.maxPitch}, minPitch: {model.DefaultView.minPitch}, position: {model.DefaultView.position} }},\r\n");
                        }
                    }
                    html = html.Replace(model.ViewStateMatch, viewstateString);
                }

                if (!string.IsNullOrEmpty(model.ToolTipMatch))
                {
                    // The generated getTooltip checks elevation sources first, then 3D layers,
                    // then 2D layers, and the first matching layer id returns its HTML; a layer
                    // with no match falls through with no return value. ToolTipHtml goes into a
                    // backtick template literal, so any ${...} in it is evaluated in the browser.
                    string tooltipString = "function getTooltip({ object, layer }) {\r\n";
                    tooltipString += "if (object == null || layer == null) return false;\r\n";
                    foreach (var l in model.ElevationSources)
                    {
                        if (l.ShowToolTipOnHover)
                            tooltipString += "if (layer.id == '" + l.Id + "') { return {html: `" + l.ToolTipHtml + "`}; }\r\n";
                    }

                    foreach (var l in model.Layers3D)
                    {
                        if (l.ShowToolTipOnHover)
                            tooltipString += "if (layer.id == '" + l.Id + "') { return {html: `" + l.ToolTipHtml + "`}; }\r\n";
                    }
                    foreach (var l in model.Layers2D)
                    {
                        if (l.ShowToolTipOnHover)
                            tooltipString += "if (layer.id == '" + l.Id + "') { return {html: `" + l.ToolTipHtml + "`}; }\r\n";
                    }

                    tooltipString += "\r\n}";

                    html = html.Replace(model.ToolTipMatch, tooltipString);
                }

                if (!String.IsNullOrEmpty(model.ThemesMatch))
                {
                    // The themes string holds the theme{n}_* constant declarations gathered by
                    // ProcessLayer through ProcessTheme.
                    html = html.Replace(model.ThemesMatch, themes);
                }

                if (!string.IsNullOrEmpty(model.LayersMatch))
                {
                    html = html.Replace(model.LayersMatch, layersCode);
                }

                // Overwrites htmlFile if it exists.
                File.WriteAllText(htmlFile, html);

                return true;

            }
            catch (Exception ex)
            {
                // Any failure above ends up here: only the message is written to the console and
                // the method falls through to return false.
                Console.WriteLine(Properties.Resources.JavaScriptDeckGlProcessor_GenerateHtml_Exception + ex.Message);
            }
            return false;
        }

        /// <summary>
        /// Builds a view-state object literal for the model's current view type, starting with
        /// prefix (for example "initialViewState: "). An unrecognized view type returns an empty
        /// string.
        /// </summary>
        public string GetCurrentView(MapVisualizationModel model, bool addTransition, string prefix = "")
        {
            string viewStateString = "";

            string transitionString = "";
            if (addTransition)
            {
                // With addTransition set, the literal gains a fly-to transition and names
                // onViewTransitionStart and onViewTransitionEnd as callbacks, so the page running
                // this code has to define both functions.
                transitionString = ", transitionInterpolator: new deck.FlyToInterpolator({ speed: 1 }), transitionDuration: " + (model.DefaultView.transitionDuration?.ToString(CultureInfo.InvariantCulture) ?? "'auto'");
                transitionString += ", onTransitionStart: onViewTransitionStart";
                transitionString += ", onTransitionEnd: onViewTransitionEnd";

            }


            if (model.ViewType == ViewType.Map)
            {
                // Only the Map view state carries altitude, and Map and FirstPerson are the only
                // ones with pitch and bearing; the transition text is placed just before the
                // closing brace.
                viewStateString = FormattableString.Invariant($"{prefix}{{ latitude: {model.DefaultView.latitude:G17}, longitude: {model.DefaultView.longitude:G17}, zoom: {model.DefaultView.zoom}, minZoom: {model.DefaultView.minZoom}, maxZoom: {model.DefaultView.maxZoom}, pitch: {model.DefaultView.pitch}, altitude: {model.DefaultView.altitude}, bearing: {model.DefaultView.bearing}, maxPitch: {model.DefaultView.maxPitch}, minPitch: {model.DefaultView.minPitch}{transitionString} }}");
            }
            else if (model.ViewType == ViewType.Orthographic)
            {
                viewStateString = FormattableString.Invariant($"{prefix}{{ target: {model.DefaultView.target},  zoom: {model.DefaultView.zoom}, minZoom: {model.DefaultView.minZoom}, maxZoom: {model.DefaultView.maxZoom}{transitionString} }}");
            }
            else if (model.ViewType == ViewType.Globe)
            {
                viewStateString = FormattableString.Invariant($"{prefix}{{ latitude: {model.DefaultView.latitude:G17}, longitude: {model.DefaultView.longitude:G17}, zoom: {model.DefaultView.zoom}, minZoom: {model.DefaultView.minZoom}, maxZoom: {model.DefaultView.maxZoom}{transitionString} }}");
            }
            else if (model.ViewType == ViewType.FirstPerson)
            {
                viewStateString = FormattableString.Invariant($"{prefix}{{ latitude: {model.DefaultView.latitude:G17}, longitude: {model.DefaultView.longitude:G17}, pitch: {model.DefaultView.pitch}, bearing: {model.DefaultView.bearing}, maxPitch: {model.DefaultView.maxPitch}, minPitch: {model.DefaultView.minPitch}, position: {model.DefaultView.position}{transitionString} }}");
            }
            return viewStateString;
        }

        /// <summary>
        /// Writes the mask layer as a deck layer constructor with operation 'mask'; when no layer
        /// has the given id, nothing is written.
        /// </summary>
        private void ProcessMaskLayer(MapVisualizationModel model, string maskId, StringWriter sw)
        {
            LayerModel layer = model.GetLayerById(maskId);
            if (layer == null)
                return;

            sw.WriteLine("new deck." + layer.ThreeDLayerType + "({");

            // A layer flagged IsMask always gets the fixed id mask_layer, which is the id that
            // ProcessLayer and ProcessElevationSource write into maskId.
            if (layer.IsMask)
                sw.WriteLine("id: \"mask_layer\",");
            else
                sw.WriteLine("id: \"" + layer.Id + "\",");

            string datafile = layer.PrimaryDatasource?.CachedDataFilePath;
            if (!String.IsNullOrEmpty(datafile))
            {
                string relFilePath = Path.Combine(model.CacheLocation, datafile);
                // The cached file path is made relative to BasePath with PathUtil.GetRelativePath,
                // and backslashes are turned into forward slashes so it works as a URL in the
                // page.
                relFilePath = PathUtil.GetRelativePath(relFilePath, BasePath).Replace('\\', '/');
                sw.WriteLine("data: '" + relFilePath + "',");
            }
            sw.WriteLine("operation: 'mask',");

            foreach (LayerProperty p in layer.Properties)
            {
                ProcessProperty(layer, p, sw);
            }

            sw.WriteLine("}),");
        }

        /// <summary>
        /// Maps the datasource's dominant object type, ignoring case, to a MapLibre layer type:
        /// area gives fill, point gives circle, line gives line, and any other value also falls
        /// back to fill.
        /// </summary>
        string GetLibreLayerType(LayerModel layer)
        {
            if (layer.PrimaryDatasource.DominantObjectType.ToLower() == "area")
                return "fill";
            else if (layer.PrimaryDatasource.DominantObjectType.ToLower() == "point")
                return "circle";
            else if (layer.PrimaryDatasource.DominantObjectType.ToLower() == "line")
                return "line";
            return "fill";
        }

        /// <summary>
        /// Emits a map.addSource call keyed by the datasource's TableAlias, then a map.addLayer
        /// call with id, source, type, layout and paint, mask and bounds settings, and extensions.
        /// Mask layers return at once because ProcessMaskLayer has already written them.
        /// </summary>
        private void ProcessLayer(MapVisualizationModel model, LayerModel layer, StringWriter sw, string maskId, ref string themesString)
        {
            if (layer.IsMask)
                return;

            sw.WriteLine("map.addSource('" + layer.PrimaryDatasource.TableAlias + "', {");
            sw.WriteLine("type: 'geojson',");

            // A data URL is written only for raster styles, as image unless the 3D layer type
            // mentions tile, and for vector or column styles, as data; other style types get a
            // source with no data line.
            string datafile = layer.PrimaryDatasource?.CachedDataFilePath;
            if (!String.IsNullOrEmpty(datafile))
            {
                string relFilePath = Path.Combine(model.CacheLocation, datafile);
                relFilePath = PathUtil.GetRelativePath(relFilePath, BasePath).Replace('\\', '/');
                if (layer.Style.StyleType.ToLower() == "raster" &&  !layer.ThreeDLayerType.ToLower().Contains("tile"))
                    sw.WriteLine("image: '" + relFilePath + "',");
                else if (layer.Style.StyleType.ToLower() == "vector" || layer.Style.StyleType.ToLower() == "column")
                    sw.WriteLine("data: '" + relFilePath + "',");
            }

            sw.WriteLine("});");

            sw.WriteLine("map.addLayer({'id': '" + layer.Id + "',");
            if (layer.PrimaryDatasource != null)
            {
                sw.WriteLine("source: '" + layer.PrimaryDatasource.TableAlias + "',");
            }

            sw.WriteLine("type: '" + GetLibreLayerType(layer) + "',");

            // Writes the layout and paint blocks and adds any theme constants for this layer to
            // themesString.
            ProcessLayerStyle(model, layer, sw, ref themesString);

            // maskId is added only when the layer opts in with UseMask and the page actually has a
            // mask layer.
            if (layer.UseMask && !String.IsNullOrEmpty(maskId))
            {
                sw.WriteLine("maskId: \"mask_layer\",");
            }

            // Unless the user overrides bounds, they come from layer.Bounds and the same text is
            // saved in BoundsOverride. A BitmapLayer with a numeric height gets four 3D corners;
            // for example Left 1, Bottom 2, Right 3, Top 4 and height 10 give [[1, 2, 10], [1, 4,
            // 10], [3, 4, 10],[3, 2, 10] ]. Other layers get [left, bottom, right, top].
            if (!layer.OverrideBounds && layer.Bounds != null)
            {
                double height;
                if (layer.ThreeDLayerType == "BitmapLayer" && Double.TryParse(layer.Height.HeightExpression, out height))
                {
                    layer.BoundsOverride = $"[[{layer.Bounds.Left}, {layer.Bounds.Bottom}, {height}], [{layer.Bounds.Left}, {layer.Bounds.Top}, {height}], [{layer.Bounds.Right}, {layer.Bounds.Top}, {height}],[{layer.Bounds.Right}, {layer.Bounds.Bottom}, {height}] ]";
                    sw.WriteLine(FormattableString.Invariant($"bounds: [[{layer.Bounds.Left}, {layer.Bounds.Bottom}, {height}], [{layer.Bounds.Left}, {layer.Bounds.Top}, {height}], [{layer.Bounds.Right}, {layer.Bounds.Top}, {height}],[{layer.Bounds.Right}, {layer.Bounds.Bottom}, {height}] ],"));
                }
                else
                {
                    layer.BoundsOverride = $"[{layer.Bounds.Left}, {layer.Bounds.Bottom}, {layer.Bounds.Right}, {layer.Bounds.Top}]";
                    sw.WriteLine(FormattableString.Invariant($"bounds: [{layer.Bounds.Left}, {layer.Bounds.Bottom}, {layer.Bounds.Right}, {layer.Bounds.Top}],"));
                }
            }
            else
            if (layer.OverrideBounds && !String.IsNullOrEmpty(layer.BoundsOverride))
            {
                // A user-supplied BoundsOverride is written exactly as stored.
                sw.WriteLine("bounds: " + layer.BoundsOverride + ",");
            }

            // The collected extensions are written only when the layer does not report its own
            // "extensions" property, which would otherwise supply the same key.
            if (layer.Extensions.Count > 0 && !layer.HasProperty("extensions"))
            {
                sw.WriteLine("extensions: [" + String.Join(",", layer.Extensions) + "],");
            }

            sw.WriteLine("});");

        }

        /// <summary>
        /// Writes a deck terrain-style layer constructor for one elevation source, using fixed
        /// settings first and the user's own properties last. In a JavaScript object literal a
        /// later duplicate key wins, so a custom property with the same name as a fixed setting
        /// (minZoom, for example) takes effect.
        /// </summary>
        private void ProcessElevationSource(MapVisualizationModel model, ElevationSource layer, StringWriter sw, string maskId)
        {
            sw.WriteLine("new deck." + layer.ThreeDLayerType + "({");
            sw.WriteLine("id: \"" + layer.Id + "\",");

            sw.WriteLine("pickable: " + layer.Selectable.ToString().ToLower() + ",");

            string elevationFile;

            // The source of elevationData depends on Type: a tiled RGBImage gets a tile URL
            // template, an untiled one gets its cached file relative to BasePath, RGBTiles uses
            // Uri as given, and any other type writes no elevationData at all.
            if (layer.Type == "RGBImage")
            {
                if (layer.Tiled)
                {
                    // Builds an absolute tile template from the elevation cache folder and the
                    // source file's name; for example cache C:\out\elev and file D:\dem\h.tif give
                    // C:/out/elev/h.tif.mrr_Tiles/{z}/{x}/{y}.png once the slashes are converted.
                    elevationFile = Path.Combine(model.ElevationCacheLocation, Path.GetFileName(layer.PrimaryDatasource.DataFilePath) + ".mrr_Tiles") + @"/{z}/{x}/{y}.png";
                    elevationFile = elevationFile.Replace('\\', '/');
                    sw.WriteLine("elevationData: \"" + elevationFile + "\",");
                }
                else
                {
                    elevationFile = layer.PrimaryDatasource?.CachedDataFilePath;
                    if (!String.IsNullOrEmpty(elevationFile))
                    {
                        string relFilePath = Path.Combine(model.ElevationCacheLocation, elevationFile);
                        relFilePath = PathUtil.GetRelativePath(relFilePath, BasePath).Replace('\\', '/');
                        sw.WriteLine("elevationData: \"" + relFilePath + "\",");
                    }

                }
            }
            else if (layer.Type == "RGBTiles")
            {
                sw.WriteLine("elevationData: \"" + layer.Uri + "\",");
            }

            // The four decoder values are written with invariant formatting so decimals stay dots
            // in the JavaScript.
            sw.WriteLine(FormattableString.Invariant($"elevationDecoder: {{\"rScaler\": {layer.ElevationDecoder.rScaler}, \"gScaler\": {layer.ElevationDecoder.gScaler}, \"bScaler\": {layer.ElevationDecoder.bScaler}, \"offset\": {layer.ElevationDecoder.offset}}},"));

            // Without a usable texture the layer gets texture null and a solid color taken from
            // the style's fill color.
            if (!layer.ShowTexture || String.IsNullOrEmpty(layer.TextureUri))
            {
                sw.WriteLine("texture: null,");
                sw.WriteLine("color: [" + layer.Style.FillColor + "],");
            }
            else
            {
                string textureFile = layer.TextureUri.Replace('\\', '/');
                // Only untiled RGBImage sources have their texture resolved against CacheLocation
                // and made relative to BasePath; other textures are written as given, with slashes
                // normalized.
                if (layer.Type == "RGBImage" && !layer.Tiled && !String.IsNullOrEmpty(textureFile))
                {
                    textureFile = Path.Combine(model.CacheLocation, textureFile);
                    textureFile = PathUtil.GetRelativePath(textureFile, BasePath).Replace('\\', '/');
                }
                sw.WriteLine("texture: \"" + textureFile + "\",");

            }

            sw.WriteLine(FormattableString.Invariant($"minZoom: {layer.MinZoom},"));
            sw.WriteLine(FormattableString.Invariant($"maxZoom: {layer.MaxZoom},"));
            sw.WriteLine("wireframe: " + layer.Style.Wireframe.ToString().ToLower() + ",");

            if (layer.Bounds != null)
            {
                sw.WriteLine(FormattableString.Invariant($"bounds: [{layer.Bounds.Left}, {layer.Bounds.Bottom}, {layer.Bounds.Right}, {layer.Bounds.Top}],"));
            }
            sw.WriteLine("operation: \"" + layer.Operation + "\",");

            // Unlike map layers, an elevation source gets maskId whenever the page has a mask,
            // with no per-source opt-in.
            if (!String.IsNullOrEmpty(maskId))
            {
                sw.WriteLine("maskId: \"mask_layer\",");
            }

            // Theme constants produced while styling the elevation source go into this local
            // string and are not added to the page's themes section.
            string getFillColor = "";

            ProcessLayerStyle(model, layer, sw, ref getFillColor);

            // A default depthTest parameter is written unless the source reports its own
            // "parameters" property.
            if (!layer.HasProperty("parameters"))
                sw.WriteLine("parameters: {depthTest: " + layer.DepthTest.ToString().ToLower() + "},");

            foreach (LayerProperty p in layer.Properties)
            {
                ProcessProperty(layer, p, sw);
            }

            if (layer.Extensions.Count > 0 && !layer.HasProperty("extensions"))
            {
                sw.WriteLine("extensions: [" + String.Join(",", layer.Extensions) + "],");
            }

            sw.WriteLine("}),");
        }

        /// <summary>
        /// Writes getElevation unless the layer already reports one. A value that parses as a
        /// number (Double.TryParse uses the current culture) becomes a constant, so 25 gives
        /// getElevation: 25,; anything else becomes an arrow-function body, so f.properties.h gives
        /// getElevation: f =&gt; f.properties.h,.
        /// </summary>
        private void WriteHeightExpression(LayerModel layer, StringWriter sw)
        {
            if (!layer.HasProperty("getElevation"))
            {
                double heightExpr;
                if (Double.TryParse(layer.Height.HeightExpression, out heightExpr))
                {
                    sw.WriteLine(FormattableString.Invariant($"getElevation: {heightExpr},"));
                }
                else
                {
                    string expression = layer.Height.HeightExpression;
                    sw.WriteLine("getElevation: f => " + expression + ",");
                }
            }
        }

        /// <summary>
        /// Decides whether the terrain extension is attached and how the layer sits on terrain,
        /// then always writes elevationScale. Absolute height is checked first, so it wins over
        /// RelativeToTerrain and Drape when several are set.
        /// </summary>
        private void ProcessLayerHeight(MapVisualizationModel model, LayerModel layer, StringWriter sw)
        {
            string extensionString = "new _TerrainExtension()";

            bool isColumn = layer.ThreeDLayerType.ToLower().Contains("column");

            // For vector, scenegraph and column layers, having no visible elevation source also
            // removes the extension; relative height uses offset mode and drape uses drape mode.
            if ((layer.Style.StyleType.ToLower() == "vector" || layer.ThreeDLayerType.ToLower().Contains("scenegraph")) || isColumn)
            {
                if (layer.Height.Absolute || !model.HasVisibleElevationSource())
                {
                    layer.RemoveExtension(extensionString);
                }
                else if (layer.Height.RelativeToTerrain && model.HasVisibleElevationSource())
                {
                    layer.AddExtension(extensionString);
                    sw.WriteLine("terrainDrawMode: 'offset',");
                }
                else if (layer.Height.Drape && model.HasVisibleElevationSource())
                {
                    layer.AddExtension(extensionString);
                    sw.WriteLine("terrainDrawMode: 'drape',");
                }
                sw.WriteLine("extruded: " + layer.Height.Extrude.ToString().ToLower() + ",");
                // A height expression is written only when the layer is not draped and is either
                // extruded or a column layer.
                if (!layer.Height.Drape && (layer.Height.Extrude || isColumn))
                    WriteHeightExpression(layer, sw);
            }
            else if (layer.ThreeDLayerType.ToLower() == "bitmaplayer")
            {
                if (layer.Height.Absolute)
                {
                    layer.RemoveExtension(extensionString);
                }
                else if (layer.Height.RelativeToTerrain && model.HasVisibleElevationSource())
                {
                    layer.AddExtension(extensionString);
                    sw.WriteLine("terrainDrawMode: 'drape',");
                }
            }
            else if (layer.ThreeDLayerType.ToLower() == "tilelayer")
            {
                if (layer.Height.Absolute)
                {
                    layer.RemoveExtension(extensionString);
                }
                else if (layer.Height.RelativeToTerrain && model.HasVisibleElevationSource())
                {
                    layer.AddExtension(extensionString);
                    sw.WriteLine("terrainDrawMode: 'drape',");
                }
            }


            sw.WriteLine(FormattableString.Invariant($"elevationScale: {layer.Height.HeightScale},"));
        }

        /// <summary>
        /// Wraps a comma-separated color in a CSS color function by counting its parts: 255,0,0
        /// gives rgb(255,0,0), and any other count, such as 255,0,0,128, gives rgba(255,0,0,128).
        /// </summary>
        private String ColorToHex(string color)
        {
            if (color.Split(',').Length == 3)
                return "rgb(" + color + ")";
            else
                return "rgba(" + color + ")";
        }

        /// <summary>
        /// Writes the layout visibility and the paint block for a layer. Raster styles get an empty
        /// paint block. For vector or column styles, themes are processed first so that their
        /// accessor expressions replace the plain style colors, radii and widths. "vector" is
        /// matched ignoring case, while "column" is matched only in lower case.
        /// </summary>
        private void ProcessLayerStyle(MapVisualizationModel model, LayerModel layer, StringWriter sw, ref string themesString)
        {

            string visible = (layer.Style.Visible ? "visible" : "none");
            sw.WriteLine("layout: { 'visibility': '" + visible + "' },");
            sw.WriteLine("paint: { ");

            if (layer.Style.StyleType.ToLower() == "raster")
            {
                sw.WriteLine(" },");
                return;
            }
            else if (layer.Style.StyleType.ToLower() == "vector" || layer.Style.StyleType == "column")
            {
                string getLineColor = null;
                string getLineWidth = null;
                string getFillColor = null;
                string getIcon = null;
                string getIconMapping = null;
                string getPointRadius = null;
                bool filled = layer.Style.Filled;
                bool stroked = layer.Style.Stroked;

                if (layer.Style.Themes.Count > 0)
                {
                    // Each visible theme overwrites the accessor strings it sets and also resets
                    // filled and stroked, so when several themes are visible the last one that
                    // sets a given accessor decides it.
                    foreach (var i in layer.Style.Themes)
                    {
                        getIconMapping = String.Empty;
                        ProcessTheme(layer, i, layer.PrimaryDatasource.DominantObjectType, ref getLineColor, ref getLineWidth, ref getFillColor, ref getIcon, ref getIconMapping, ref getPointRadius, ref themesString, ref filled, ref stroked);
                    }
                }


                // Scenegraph symbols get a model path with forward slashes plus color, scale,
                // orientation and translation, each written only when the layer has no property of
                // the same name.
                if (layer.Style.SymbolType == "scenegraph")
                {
                    sw.WriteLine("scenegraph: \"" + layer.Style.SymbolShape.Replace("\\", "/") + "\",");

                    if (!layer.HasProperty("getColor"))
                    {
                        if (getFillColor != null)
                            sw.WriteLine("getColor: " + getFillColor + ",");
                        else
                            sw.WriteLine("getColor: [" + layer.Style.FillColor + "],");
                    }
                    if (!layer.HasProperty("getScale"))
                    {
                        double scale;
                        // A numeric scale becomes a uniform triple, so 2 gives getScale: f => [2,
                        // 2, 2],; anything else is used as a function body.
                        if (Double.TryParse(layer.Style.SymbolSizeScale, out scale))
                        {
                            sw.WriteLine(String.Format(CultureInfo.InvariantCulture, "getScale: f => [{0}, {1}, {2}],", scale, scale, scale));
                        }
                        else
                            sw.WriteLine("getScale: f => " + layer.Style.SymbolSizeScale + ",");
                    }
                    if (!layer.HasProperty("getOrientation"))
                        sw.WriteLine("getOrientation: f => " + layer.Style.SymbolShapeOrientation + ",");
                    if (!layer.HasProperty("getTranslation"))
                        sw.WriteLine("getTranslation: f => " + layer.Style.SymbolTranslation + ",");

                }

                // Area layers, and column-style layers whatever their object type, get fill-color
                // from the theme expression or from the style color. An outline color and a theme
                // line width are added only when the layer is stroked.
                if (layer.PrimaryDatasource.DominantObjectType.ToLower() == "area" || layer.Style.StyleType == "column")
                {
                    if (!layer.HasProperty("getFillColor"))
                    {
                        if (getFillColor != null)
                            sw.WriteLine("'fill-color': " + getFillColor + ",");
                        else
                            sw.WriteLine("'fill-color': '" + ColorToHex(layer.Style.FillColor) + "',");
                    }
                    if (stroked)
                    {
                        if (!layer.HasProperty("getLineColor"))
                        {
                            if (getLineColor != null)
                                sw.WriteLine("'fill-outline-color': " + getLineColor + ",");
                            else
                                sw.WriteLine("'fill-outline-color': '" + ColorToHex(layer.Style.LineColor) + "',");
                        }
                        if (!layer.HasProperty("getLineWidth"))
                        {
                            if (getLineWidth != null)
                                sw.WriteLine(FormattableString.Invariant($"getLineWidth: {getLineWidth},"));
                        }


                    }

                }
                // For points, the radius key is circle-radius, or radius for column styles.
                // circle-color is written only when filled, and the early return closes the paint
                // block so that the line branch below is never reached for points.
                if (layer.PrimaryDatasource.DominantObjectType.ToLower() == "point")
                {
                    string radiusProperty = "circle-radius";
                    if (layer.Style.StyleType == "column")
                    {
                        radiusProperty = "radius";
                    }

                    if (!layer.HasProperty(radiusProperty))
                    {
                        if (getPointRadius != null)
                        {
                            sw.WriteLine("'" + radiusProperty + "': " + getPointRadius + ",");
                        }
                        else
                        {
                            sw.WriteLine(FormattableString.Invariant($"'{radiusProperty}': {layer.Style.SymbolSize},"));
                        }
                    }

                    if (filled && !layer.HasProperty("getFillColor"))
                    {
                        if (getFillColor != null)
                            sw.WriteLine("'circle-color': " + getFillColor + ",");
                        else
                            sw.WriteLine("'circle-color': '" + ColorToHex(layer.Style.FillColor) + "',");
                    }
                    sw.WriteLine(" },");

                    return;
                }

                // Lines get line-color and line-width only when stroked; without a theme, the
                // width goes through LineWidthToPixels.
                if (layer.PrimaryDatasource.DominantObjectType.ToLower() == "line")
                {
                    if (stroked)
                    {
                        if (!layer.HasProperty("getLineColor"))
                        {
                            if (getLineColor != null)
                                sw.WriteLine("'line-color': " + getLineColor + ",");
                            else
                                sw.WriteLine("'line-color': '" + ColorToHex(layer.Style.LineColor) + "',");
                        }

                        if (!layer.HasProperty("getLineWidth"))
                        {
                            if (getLineWidth != null)
                                sw.WriteLine(FormattableString.Invariant($"'line-width': {getLineWidth},"));
                            else
                                sw.WriteLine(FormattableString.Invariant($"'line-width': {LineWidthToPixels(layer.Style.LineThickness)},"));
                        }
                    }

                }
                sw.WriteLine(" },");
            }




        }


        /// <summary>
        /// Writes const theme{n}_values as an array of {s,e} range objects. IgnoreZerosOrNull puts
        /// {s:0,e:0} at index 0, and the other per-theme arrays add a matching first entry so all
        /// stay index-aligned. For example, bins 0–10 and 10–20 with the flag set give [ {s:0,e:0},
        /// {s:0,e:10}, {s:10,e:20}].
        /// </summary>
        private void GetRangeValues(LayerModel layer, Theme theme, ref string themesString)
        {
            using (StringWriter sw = new StringWriter())
            {
                sw.Write(string.Format("const theme{0}_values = [", _themeCounter));
                string delimiter = "";

                if (theme.IgnoreZerosOrNull)
                {
                    sw.Write(FormattableString.Invariant($"{delimiter} {{s:0,e:0}}"));
                    delimiter = ",";
                }
                foreach (ThemeBin tb in theme.Bins)
                {
                    sw.Write(FormattableString.Invariant($"{delimiter} {{s:{tb.RangeStart},e:{tb.RangeEnd}}}"));
                    delimiter = ",";
                }
                sw.WriteLine("];");
                themesString += sw.ToString();
            }
        }

        private void GetUniqueValues(LayerModel layer, Theme theme, ref string themesString)
        {
            using (StringWriter sw = new StringWriter())
            {
                sw.Write(string.Format("const theme{0}_values = [", _themeCounter));
                string delimiter = "";

                if (theme.IgnoreZerosOrNull)
                {
                    sw.Write(FormattableString.Invariant($"{delimiter} {'0'}"));
                    delimiter = ",";
                }

                foreach (ThemeBin tb in theme.Bins)
                {
                    sw.Write(delimiter + "'" + EncodeJsString(Convert.ToString(tb.Value, CultureInfo.InvariantCulture)) + "'");
                    delimiter = ",";
                }
                sw.WriteLine("];");
                themesString += sw.ToString();
            }
        }

        private static string EncodeJsString(string value)
        {
            if (String.IsNullOrEmpty(value))
                return String.Empty;

            StringBuilder sb = new StringBuilder(value.Length);
            foreach (char c in value)
            {
                if (c == '\\' || c == '\'' || c == '"' || c == '`' || c == '<' || c == '>' || c == '&' || c < 0x20 || c == '\u2028' || c == '\u2029')
                    sb.Append("\\u").Append(((int)c).ToString("x4", CultureInfo.InvariantCulture));
                else
                    sb.Append(c);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Writes const theme{n}_lineColors one entry per line: transparent white first when
        /// IgnoreZerosOrNull is set, then each bin's line color, then the default style's color as
        /// a final entry for values that fall in no bin. This array therefore has one more entry
        /// than theme{n}_values.
        /// </summary>
        private void GetThemeLineColors(LayerModel layer, Theme theme, ref string themesString)
        {
            using (StringWriter sw = new StringWriter())
            {

                sw.WriteLine(string.Format("const theme{0}_lineColors = [", _themeCounter));

                string delimiter = "";

                if (theme.IgnoreZerosOrNull)
                {
                    sw.WriteLine(delimiter + " [255,255,255,0]");
                    delimiter = ",";
                }

                foreach (ThemeBin tb in theme.Bins)
                {
                    sw.WriteLine(delimiter + " [" + tb.Style.LineColor + "]");
                    delimiter = ",";
                }
                // Value not in any bucket
                sw.WriteLine(delimiter + " [" + theme.DefaultStyle.LineColor + "]");

                sw.WriteLine("];");
                themesString += sw.ToString();
            }
        }

        /// <summary>
        /// Widths up to 10, including zero and negatives, are returned unchanged. Larger values are
        /// reduced by 10, divided by 10 to get points, and converted at 72 points and 96 pixels per
        /// inch; for example 30 gives 2 points, 2/72 inch, about 2.67 pixels.
        /// </summary>
        public static double LineWidthToPixels(double width)
        {
            if (width <= 10)
                return width;

            double points = (width - 10) / 10.0;
            double inch = points / 72.0;
            double pixels = inch * 96.0;

            return pixels;
        }

        /// <summary>
        /// Same layout as the line colors, but the ignore entry uses the default style's thickness
        /// instead of a fixed value; every width is converted with LineWidthToPixels and written
        /// with the invariant culture.
        /// </summary>
        private void GetThemeLineWidths(LayerModel layer, Theme theme, ref string themesString)
        {
            using (StringWriter sw = new StringWriter())
            {
                sw.Write(string.Format("const theme{0}_lineWidths = [", _themeCounter));
                string delimiter = "";
                if (theme.IgnoreZerosOrNull)
                {
                    sw.Write(FormattableString.Invariant($"{delimiter}{LineWidthToPixels(theme.DefaultStyle.LineThickness)}"));
                    delimiter = ",";
                }
                foreach (ThemeBin tb in theme.Bins)
                {
                    sw.Write(FormattableString.Invariant($"{delimiter}{LineWidthToPixels(tb.Style.LineThickness)}"));
                    delimiter = ",";
                }
                // Value not in any bucket
                sw.Write(FormattableString.Invariant($"{delimiter}{LineWidthToPixels(theme.DefaultStyle.LineThickness)}"));

                sw.WriteLine("];");
                themesString += sw.ToString();
            }
        }

        /// <summary>
        /// Removes every character other than ASCII letters, digits and underscore, so the result
        /// can be used as an object key and as a quoted symbol name.
        /// </summary>
        static string RemoveSpecialCharacters(string str)
        {
            return Regex.Replace(str, "[^a-zA-Z0-9_]+", "", RegexOptions.Compiled);
        }

        /// <summary>
        /// Turns a symbol shape such as My Font:65 into the key My_Font_65 with whitespace removed,
        /// giving MyFont_65. An empty shape falls back to LayerStyle.DefaultSymbolShape, so the
        /// names in the symbol arrays match the keys in the icon mapping.
        /// </summary>
        private string GetFormattedSymbolShape(string symbolShape)
        {
            if (String.IsNullOrEmpty(symbolShape))
                symbolShape = TeltaTro.ThreeD.Api.LayerStyle.DefaultSymbolShape;

            string str = symbolShape.Replace(":", "_") ?? "";

            return RemoveSpecialCharacters(new string((from c in str
                                                       where !Char.IsWhiteSpace(c)
                                                       select c).ToArray()));

        }
        /// <summary>
        /// Builds one icon-mapping entry keyed by the formatted shape name. The number after the
        /// colon, or 32 when there is no colon, is turned into an x offset: the correction (32, or
        /// 31 for the one font name checked here) is subtracted and the result multiplied by 128,
        /// so Sym:40 gives x:1024. A non-numeric offset leaves x at 0. Custom symbols use the
        /// image's own size with mask false; others are 128 by 128 with mask true.
        /// </summary>
        private string GetIconMappingString(string symbolShape, bool bCustom, System.Drawing.Size customImageSize)
        {
            if (String.IsNullOrEmpty(symbolShape))
                symbolShape = TeltaTro.ThreeD.Api.LayerStyle.DefaultSymbolShape;

            string offsetString = symbolShape.Contains(":") ? symbolShape.Split(':')[1] : string.Format("{0}", 32);
            string fontName = symbolShape.Split(':')[0];

            string symbolName = GetFormattedSymbolShape(symbolShape);

            long nOffset;
            if (Int64.TryParse(offsetString, out nOffset))
            {
                int correction = 32;
                if (fontName.ToLower().Equals("teltatro3"))
                    correction -= 1;

                nOffset = (nOffset - correction) * 128;
            }

            string mask = bCustom ? "false" : "true";
            string width = bCustom ? string.Format("{0}", customImageSize.Width) : "128";
            string height = bCustom ? string.Format("{0}", customImageSize.Height) : "128";
            return symbolName + FormattableString.Invariant($": {{ x:{nOffset}, y: 0, width: {width},height: {height}, mask: {mask}}}");

        }

        /// <summary>
        /// Writes a brace-wrapped object of icon-mapping entries for bins whose symbol shape is
        /// set. The text goes to whichever string the caller passes in; ProcessTheme passes its
        /// icon-mapping string, not the themes string.
        /// </summary>
        private void GetThemeIconsMapping(LayerModel layer, Theme theme, ref string themesString)
        {
            using (StringWriter sw = new StringWriter())
            {
                sw.WriteLine("{");

                string delimiter = "";

                foreach (ThemeBin tb in theme.Bins)
                {
                    if (!String.IsNullOrEmpty(tb.Style.SymbolShape))
                    {
                        sw.Write(FormattableString.Invariant($"{delimiter}{GetIconMappingString(tb.Style.SymbolShape, tb.Style.CustomSymbol, tb.Style.CustomSymbolImageSize)}"));
                        delimiter = ",";
                    }
                }
                sw.WriteLine("}");
                themesString += sw.ToString();
            }
        }

        /// <summary>
        /// Writes const theme{n}_symbols with the formatted shape names: the default style's name
        /// first when IgnoreZerosOrNull is set, then one per bin. Unlike the color, width and size
        /// arrays, it has no trailing default entry.
        /// </summary>
        private void GetThemeIconsMappingName(LayerModel layer, Theme theme, ref string themesString)
        {
            using (StringWriter sw = new StringWriter())
            {
                sw.Write(string.Format("const theme{0}_symbols = [", _themeCounter));
                string delimiter = "";
                if (theme.IgnoreZerosOrNull)
                {
                    sw.Write(delimiter + " \"" + GetFormattedSymbolShape(theme.DefaultStyle.SymbolShape) + "\"");
                    delimiter = ",";
                }

                foreach (ThemeBin tb in theme.Bins)
                {
                    sw.Write(delimiter + " \"" + GetFormattedSymbolShape(tb.Style.SymbolShape) + "\"");
                    delimiter = ",";
                }
                sw.WriteLine("];");
                themesString += sw.ToString();
            }
        }


        /// <summary>
        /// Writes const theme{n}_symbolSizes with the same layout as the line widths, using the raw
        /// SymbolSize values with invariant formatting.
        /// </summary>
        private void GetThemeSymbolSize(LayerModel layer, Theme theme, ref string themesString)
        {
            using (StringWriter sw = new StringWriter())
            {
                sw.Write(string.Format("const theme{0}_symbolSizes = [", _themeCounter));
                string delimiter = "";
                if (theme.IgnoreZerosOrNull)
                {
                    sw.Write(FormattableString.Invariant($"{delimiter}{theme.DefaultStyle.SymbolSize}"));
                    delimiter = ",";
                }
                foreach (ThemeBin tb in theme.Bins)
                {
                    sw.Write(FormattableString.Invariant($"{delimiter}{tb.Style.SymbolSize}"));
                    delimiter = ",";
                }
                // Value not in any bucket
                sw.Write(FormattableString.Invariant($"{delimiter}{theme.DefaultStyle.SymbolSize}"));

                sw.WriteLine("];");
                themesString += sw.ToString();
            }
        }

        /// <summary>
        /// Writes const theme{n}_fillColors with the same layout as the line colors: transparent
        /// white for ignored values, one entry per bin, and the default style's fill color last.
        /// </summary>
        private void GetThemeFillColors(LayerModel layer, Theme theme, ref string themesString)
        {
            using (StringWriter sw = new StringWriter())
            {
                sw.WriteLine(string.Format("const theme{0}_fillColors = [", _themeCounter));

                string delimiter = "";

                if (theme.IgnoreZerosOrNull)
                {
                    sw.WriteLine(delimiter + " [255,255,255,0]");
                    delimiter = ",";
                }

                foreach (ThemeBin tb in theme.Bins)
                {
                    sw.WriteLine(delimiter + " [" + tb.Style.FillColor + "]");
                    delimiter = ",";
                }

                // Value not in any bucket
                sw.WriteLine(delimiter + " [" + theme.DefaultStyle.FillColor + "]");
                sw.WriteLine("];");

                themesString += sw.ToString();
            }
        }

        /// <summary>
        /// Handles one theme. An invisible theme returns before the counter is incremented or
        /// filled and stroked are changed. Otherwise the counter is bumped first, so every array
        /// written below and every accessor set here uses the same number n. "ranges" and "unique"
        /// themes differ only in how the values array is written and in which page functions the
        /// accessors call (getRanged* or getUnique*). Other theme types still consume a number and
        /// reset filled and stroked, but write nothing.
        /// </summary>
        private void ProcessTheme(LayerModel layer, Theme theme, string dominantObjectType, ref string getLineColor, ref string getLineWidth, ref string getFillColor, ref string getIcon, ref string getIconMapping, ref string getPointRadius, ref string themesString, ref bool filled, ref bool stroked)
        {
            if (!theme.Visible)
                return;

            _themeCounter++;
            if (theme.Type.ToLower() == "ranges")
            {
                GetRangeValues(layer, theme, ref themesString);
                GetThemeFillColors(layer, theme, ref themesString);
                GetThemeLineColors(layer, theme, ref themesString);
                GetThemeLineWidths(layer, theme, ref themesString);
                GetThemeSymbolSize(layer, theme, ref themesString);
                GetThemeIconsMappingName(layer, theme, ref themesString);
                GetThemeIconsMapping(layer, theme, ref getIconMapping);

                // The theme Expression is placed directly after f.properties., so it must be a
                // valid JavaScript property name. With expression pop and n = 2 the result is f =>
                // getRangedIcon(f.properties.pop, theme2_values, theme2_symbols).
                if (dominantObjectType.ToLower() == "point")
                {
                    // Icons
                    getIcon = FormattableString.Invariant($"f => getRangedIcon(f.properties.{theme.Expression}, theme{_themeCounter}_values, theme{_themeCounter}_symbols)");
                }

                if (dominantObjectType.ToLower() == "point" || dominantObjectType.ToLower() == "area")
                {
                    // Fill Colors
                    if (theme.VaryStyleBy.ToLower() != "line")
                    {
                        // Fill colors are themed for points and areas unless VaryStyleBy is line;
                        // the getRangedThemeColor function it names is not defined here, so the
                        // template page must supply it.
                        getFillColor = FormattableString.Invariant($"f => getRangedThemeColor(f.properties.{theme.Expression}, theme{_themeCounter}_values, theme{_themeCounter}_fillColors)");
                    }
                }

                if (dominantObjectType.ToLower() == "point")
                {
                    // A themed point radius is skipped when only color varies, and for column or
                    // scenegraph layers, which size their symbols by other means.
                    if (theme.VaryStyleBy.ToLower() != "color" &&
                        (layer.ThreeDLayerType.ToLower() != "columnlayer" && layer.ThreeDLayerType.ToLower() != "scenegraphlayer"))
                    {
                        //Point Radius
                        getPointRadius = FormattableString.Invariant($"f => getRangedThemeSize(f.properties.{theme.Expression}, theme{_themeCounter}_values, theme{_themeCounter}_symbolSizes)");
                    }
                }
                if (dominantObjectType.ToLower() == "line" || dominantObjectType.ToLower() == "area" || dominantObjectType.ToLower() == "point")
                {
                    //Line Colors
                    if (theme.VaryStyleBy.ToLower() != "size")
                    {
                        // Line colors are themed unless only size varies, and line widths unless
                        // only color varies; these apply to lines, areas and points alike.
                        getLineColor = FormattableString.Invariant($"f => getRangedThemeColor(f.properties.{theme.Expression}, theme{_themeCounter}_values, theme{_themeCounter}_lineColors)");
                    }

                    //Line Widths
                    if (theme.VaryStyleBy.ToLower() != "color")
                    {
                        getLineWidth = FormattableString.Invariant($"f => getRangedThemeWidth(f.properties.{theme.Expression}, theme{_themeCounter}_values, theme{_themeCounter}_lineWidths)");
                    }
                }


            }

            if (theme.Type.ToLower() == "unique")
            {

                // Same sequence as for ranges, with a quoted list of unique values in place of
                // {s,e} ranges, so the arrays stay aligned with the values by index.
                GetUniqueValues(layer, theme, ref themesString);
                GetThemeFillColors(layer, theme, ref themesString);
                GetThemeLineColors(layer, theme, ref themesString);
                GetThemeLineWidths(layer, theme, ref themesString);
                GetThemeSymbolSize(layer, theme, ref themesString);
                GetThemeIconsMappingName(layer, theme, ref themesString);
                GetThemeIconsMapping(layer, theme, ref getIconMapping);

                // Unique-value icons use getUniqueThemeIcon, which the page has to define, just as
                // it must define the other getUnique* helpers below.
                if (dominantObjectType.ToLower() == "point")
                {
                    // Icons
                    getIcon = FormattableString.Invariant($"f => getUniqueThemeIcon(f.properties.{theme.Expression}, theme{_themeCounter}_values, theme{_themeCounter}_symbols)");
                }

                if (dominantObjectType.ToLower() == "point" || dominantObjectType.ToLower() == "area")
                {
                    // Fill Colors
                    if (theme.VaryStyleBy.ToLower() != "line")
                    {
                        // Fill colors for points and areas use getUniqueThemeColor against the
                        // same values and fillColors arrays, unless VaryStyleBy is line.
                        getFillColor = FormattableString.Invariant($"f => getUniqueThemeColor(f.properties.{theme.Expression}, theme{_themeCounter}_values, theme{_themeCounter}_fillColors)");
                    }

                }

                if (dominantObjectType.ToLower() == "point")
                {
                    if (theme.VaryStyleBy.ToLower() != "color" &&
                        (layer.ThreeDLayerType.ToLower() != "columnlayer" && layer.ThreeDLayerType.ToLower() != "scenegraphlayer"))
                    {
                        //Point Radius
                        getPointRadius = FormattableString.Invariant($"f => getUniqueThemeSize(f.properties.{theme.Expression}, theme{_themeCounter}_values, theme{_themeCounter}_symbolSizes)");
                    }
                }
                if (dominantObjectType.ToLower() == "line" || dominantObjectType.ToLower() == "area" || dominantObjectType.ToLower() == "point")
                {
                    //Line Colors
                    if (theme.VaryStyleBy.ToLower() != "size")
                    {
                        getLineColor = FormattableString.Invariant($"f => getUniqueThemeColor(f.properties.{theme.Expression}, theme{_themeCounter}_values, theme{_themeCounter}_lineColors)");
                    }

                    //Line Widths
                    if (theme.VaryStyleBy.ToLower() != "color")
                    {
                        getLineWidth = FormattableString.Invariant($"f => getUniqueThemeWidth(f.properties.{theme.Expression}, theme{_themeCounter}_values, theme{_themeCounter}_lineWidths)");
                    }
                }
            }

            // With bins, the layer counts as filled or stroked if any bin is; for example one
            // filled bin and two unfilled bins give filled = true. Without bins, both flags come
            // from the theme's default style.
            if (theme.BinCount > 0)
            {
                filled = false;
                stroked = false;
                foreach (ThemeBin tb in theme.Bins)
                {
                    if (tb.Style.Filled)
                        filled = true;
                    if (tb.Style.Stroked)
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
