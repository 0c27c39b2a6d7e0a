// Stand-in for the host's TeltaTro.Types object model: the colour-palette utilities (ColorBrewer-style schemes)
// that the theme dialogs use.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;

namespace TeltaTro.Types.ColorPaletteUtilities
{
    /// <summary>The kinds of colour scheme; the Description is the key of the scheme list.</summary>
    public enum ColorGroupType
    {
        [Description("Sequential")] Sequential,
        [Description("SequentialMultihue")] SequentialMultihue,
        [Description("Diverging")] Diverging,
        [Description("Qualitative")] Qualitative,
    }

    /// <summary>One colour of a scheme.</summary>
    public partial class ColorPaletteColor
    {
        public short R { get; set; }
        public short G { get; set; }
        public short B { get; set; }

        public ColorPaletteColor Clone() => new ColorPaletteColor { R = R, G = G, B = B };

        public override string ToString() => FormattableString.Invariant($"{R},{G},{B}");
    }

    /// <summary>A colour scheme with a fixed number of colours.</summary>
    public partial class ColorGroup
    {
        public string Id { get; set; }
        public string GroupName { get; set; }
        public ColorGroupType Type { get; set; }
        public ObservableCollection<ColorPaletteColor> Colors { get; set; } = new ObservableCollection<ColorPaletteColor>();
        public int NumOfColors => Colors?.Count ?? 0;

        /// <summary>A deep copy.</summary>
        public ColorGroup Clone()
        {
            return new ColorGroup
            {
                Id = Id,
                GroupName = GroupName,
                Type = Type,
                Colors = new ObservableCollection<ColorPaletteColor>(Colors?.Select(c => c.Clone()) ?? Enumerable.Empty<ColorPaletteColor>())
            };
        }

        public override string ToString() => GroupName ?? Id;
    }

    /// <summary>Reads the colour schemes: ColorBrewer.xml next to this assembly when present
    /// (&lt;ColorBrewer&gt;&lt;Group Type="Sequential" Id="…" Name="…"&gt;&lt;Color R="" G="" B=""/&gt;…), else built-in ramps.</summary>
    public partial class ColorBrewerXmlDataProvider
    {
        private static readonly Lazy<ColorBrewerXmlDataProvider> LazyInstance = new Lazy<ColorBrewerXmlDataProvider>(() => new ColorBrewerXmlDataProvider());
        private Task<Dictionary<string, List<ColorGroup>>> _load;

        public static ColorBrewerXmlDataProvider Instance => LazyInstance.Value;

        /// <summary>The file read, or null for the built-in schemes.</summary>
        public string FilePath { get; set; } = Path.Combine(Path.GetDirectoryName(typeof(ColorBrewerXmlDataProvider).Assembly.Location) ?? ".", "ColorBrewer.xml");

        /// <summary>The schemes by kind (ColorGroupType description).</summary>
        public Task<Dictionary<string, List<ColorGroup>>> GetColorsAsync()
        {
            return _load ?? (_load = Task.Run(() => Load()));
        }

        private Dictionary<string, List<ColorGroup>> Load()
        {
            if (FilePath != null && File.Exists(FilePath))
                return Parse(XDocument.Load(FilePath));
            return BuiltIn();
        }

        /// <summary>Reads the schemes of a ColorBrewer XML document.</summary>
        public static Dictionary<string, List<ColorGroup>> Parse(XDocument document)
        {
            var result = new Dictionary<string, List<ColorGroup>>();
            foreach (var g in document.Descendants("Group"))
            {
                ColorGroupType type;
                if (!Enum.TryParse((string)g.Attribute("Type"), true, out type))
                    continue;
                var group = new ColorGroup { Id = (string)g.Attribute("Id"), GroupName = (string)g.Attribute("Name"), Type = type };
                foreach (var c in g.Elements("Color"))
                    group.Colors.Add(new ColorPaletteColor { R = (short)(int)c.Attribute("R"), G = (short)(int)c.Attribute("G"), B = (short)(int)c.Attribute("B") });
                Add(result, group);
            }
            return result;
        }

        private static void Add(Dictionary<string, List<ColorGroup>> result, ColorGroup group)
        {
            var key = group.Type.ToString();
            List<ColorGroup> list;
            if (!result.TryGetValue(key, out list))
                result[key] = list = new List<ColorGroup>();
            list.Add(group);
        }

        // Built-in schemes: even ramps between end colours, 3 to 9 classes (11 for diverging).
        private static Dictionary<string, List<ColorGroup>> BuiltIn()
        {
            var result = new Dictionary<string, List<ColorGroup>>();
            var single = new[] { ("Blues", new short[] { 239, 243, 255 }, new short[] { 8, 69, 148 }), ("Greens", new short[] { 237, 248, 233 }, new short[] { 0, 90, 50 }),
                                 ("Reds", new short[] { 254, 229, 217 }, new short[] { 153, 0, 13 }), ("Greys", new short[] { 247, 247, 247 }, new short[] { 37, 37, 37 }) };
            var multi = new[] { ("YlGnBu", new short[] { 255, 255, 204 }, new short[] { 37, 52, 148 }), ("OrRd", new short[] { 254, 240, 217 }, new short[] { 179, 0, 0 }) };
            var diverging = new[] { ("RdBu", new short[] { 202, 0, 32 }, new short[] { 5, 113, 176 }), ("BrBG", new short[] { 166, 97, 26 }, new short[] { 1, 133, 113 }) };
            for (var n = 3; n <= 9; n++)
            {
                foreach (var s in single)
                    Add(result, Ramp(s.Item1, ColorGroupType.Sequential, n, s.Item2, null, s.Item3));
                foreach (var s in multi)
                    Add(result, Ramp(s.Item1, ColorGroupType.SequentialMultihue, n, s.Item2, null, s.Item3));
            }
            for (var n = 3; n <= 11; n++)
                foreach (var s in diverging)
                    Add(result, Ramp(s.Item1, ColorGroupType.Diverging, n, s.Item2, new short[] { 247, 247, 247 }, s.Item3));
            var ql = new ColorGroup { Id = "QL48", GroupName = "Set2", Type = ColorGroupType.Qualitative };
            foreach (var c in new[] { (102, 194, 165), (252, 141, 98), (141, 160, 203), (231, 138, 195), (166, 216, 84), (255, 217, 47), (229, 196, 148), (179, 179, 179) })
                ql.Colors.Add(new ColorPaletteColor { R = (short)c.Item1, G = (short)c.Item2, B = (short)c.Item3 });
            Add(result, ql);
            return result;
        }

        private static ColorGroup Ramp(string name, ColorGroupType type, int count, short[] from, short[] middle, short[] to)
        {
            var group = new ColorGroup { Id = name + count, GroupName = name, Type = type };
            for (var i = 0; i < count; i++)
            {
                var t = count == 1 ? 0.0 : (double)i / (count - 1);
                short[] a = from, b = to;
                if (middle != null)
                {
                    if (t <= 0.5) { b = middle; t *= 2; }
                    else { a = middle; t = (t - 0.5) * 2; }
                }
                group.Colors.Add(new ColorPaletteColor
                {
                    R = (short)Math.Round(a[0] + (b[0] - a[0]) * t),
                    G = (short)Math.Round(a[1] + (b[1] - a[1]) * t),
                    B = (short)Math.Round(a[2] + (b[2] - a[2]) * t)
                });
            }
            return group;
        }
    }
}
