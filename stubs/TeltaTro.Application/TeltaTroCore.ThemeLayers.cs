// Stand-in for the native mapping engine's core (TeltaTroCore), continued: the theme layer of a Shade statement, which
// follows the theme when a theme command changes it.
// As the engine lists a thematic layer with its map, the core puts the theme that a Shade statement makes into the
// map window's layers: its kind, field, properties and bins (a range theme's min:max, a values theme's values, each
// with the style clauses that follow it; the clauses before the first bin or after Default are its default style).
using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using TeltaTro.MelsaNex.Dialogs;
using TeltaTro.MelsaNex.Models;
using TeltaTro.Types;
using TeltaTro.Types.Data;

namespace TeltaTro.Application
{
    public static partial class TeltaTroCore
    {
        private static readonly Regex _themeItem = new Regex(
            @"\b(?<clause>pen|line|brush|symbol|font)\s*(?<args>\([^)]*\))|\b(?<default>default)\b|(?<min>-?\d+(?:\.\d+)?)\s*:\s*(?<max>-?\d+(?:\.\d+)?)|""(?<value>[^""]*)""|(?<value>-?\d+(?:\.\d+)?)", Opt);

        /// <summary>Raised with the map window and layer whose theme a Shade statement made or a theme command changed.</summary>
        public static event Action<CoreWindow, int> ThemeChanged;

        /// <summary>The theme's layer in its map window follows the theme (its kind, fields and method), and the change is told.</summary>
        private static void ShowTheme(CoreTheme theme)
        {
            var window = _windows.FirstOrDefault(w => w.Id == theme.Model.MapId);
            if (window != null)
            {
                AddThemeLayer(window, theme.Model.LayerId, theme.Type, theme.Model, theme.Rest);
                ThemeChanged?.Invoke(window, theme.Model.LayerId);
            }
        }

        /// <summary>The map window's theme layer of a Shade statement on its layer; it replaces the layer's older one.</summary>
        private static void AddThemeLayer(CoreWindow window, int layerId, ThemeType type, ThemeModelBase model, string rest)
        {
            var layers = window.Map?.Layers as Layers;
            if (layers == null)
            {
                return;
            }
            var table = window.Tables[layerId - 1];
            var graduated = model as GraduatedSymbolThemeModel;
            var range = model as RangeThemeModel;
            ThemeKindProperties properties = type == ThemeType.Range ? new RangeThemeProperties
                {
                    RoundBy = double.TryParse(range.RoundBy, NumberStyles.Float, CultureInfo.InvariantCulture, out var roundBy) ? roundBy : 0,
                    RangeDistributionMethodType = range.Method
                }
                : type == ThemeType.IndividualValue ? new IndividualValueThemeProperties()
                : graduated != null ? new GraduatedSymbolThemeProperties
                {
                    MethodVaryBy = graduated.Method == GraduatedMethodVaryBy.Log ? GraduationMethodVaryBy.Logarithmic
                        : graduated.Method == GraduatedMethodVaryBy.Constant ? GraduationMethodVaryBy.Constant : GraduationMethodVaryBy.SquareRoot,
                    ValueAtMax = graduated.ValueAtMaxSize
                }
                : new ThemeKindProperties();
            model.Fields.ForEach(properties.ThemeExpression.Add);
            var kind = type == ThemeType.Range ? ThemeLayerKind.Ranges : type == ThemeType.IndividualValue ? ThemeLayerKind.Unique
                : type == ThemeType.GraduatedSymbol ? ThemeLayerKind.Graduated : type == ThemeType.DotDensity ? ThemeLayerKind.DotDensity
                : type == ThemeType.PieChart ? ThemeLayerKind.PieChart : ThemeLayerKind.BarChart;
            var name = kind + " by " + string.Join(", ", model.Fields);
            var theme = new ThemeLayer { Name = name, Title = name, TableName = table, Map = window.Map, ThemeType = kind, ThemeProperties = properties };
            var style = properties.DefaultStyle;
            foreach (Match item in _themeItem.Matches(rest))
            {
                if (item.Groups["clause"].Success)
                {
                    SetClause(style, item.Groups["clause"].Value.ToLowerInvariant(), item.Groups["clause"].Value + " " + item.Groups["args"].Value);
                }
                else if (item.Groups["default"].Success)
                {
                    style = properties.DefaultStyle;
                }
                else if (kind == ThemeLayerKind.Ranges && item.Groups["min"].Success || kind == ThemeLayerKind.Unique && item.Groups["value"].Success)
                {
                    var bin = new ThemeBinLayer { Id = theme.Bins.Count + 1, Name = item.Value, Title = item.Value, TableName = table, Map = window.Map };
                    if (kind == ThemeLayerKind.Ranges)
                    {
                        bin.ThemeRange = new ThemeRange { MinRange = Number(item.Groups["min"].Value), MaxRange = Number(item.Groups["max"].Value) };
                    }
                    else
                    {
                        bin.ThemeValue = new ThemeValue { Value = item.Groups["value"].Value };
                    }
                    style = bin.ThemeRange?.StyleClause ?? bin.ThemeValue.StyleClause;
                    ((Layers)theme.Bins).Add(bin);
                }
            }
            layers.Remove(layers.OfType<ThemeLayer>().FirstOrDefault(l => Same(l.TableName, table)));
            theme.Id = layers.Max(l => l.Id) + 1;
            layers.Add(theme);
        }

        private static void SetClause(ThemeStyle style, string kind, string clause)
        {
            switch (kind)
            {
                case "pen":
                    style.PenClause = clause;
                    break;
                case "line":
                    style.LineClause = clause;
                    break;
                case "brush":
                    style.BrushClause = clause;
                    break;
                case "symbol":
                    style.SymbolClause = clause;
                    break;
                default:
                    style.FontClause = clause;
                    break;
            }
        }
    }
}
