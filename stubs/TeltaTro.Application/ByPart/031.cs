// Stand-in for the host's preference store (TeltaTroPreferenceProperties): the start-up and ribbon
// preferences the 031 shell reads. The stand-in core keeps the defaults of a new installation.
namespace TeltaTro.Application
{
    public static partial class TeltaTroPreferenceProperties
    {
        /// <summary>Whether the docking layout saved at the last exit is loaded at start.</summary>
        public static bool LoadDockingStateOnStartup { get; set; } = true;

        /// <summary>How the ribbon remembers the tab per document window (GartaTix.TabTrackingType: 0 none, 1 by window, 2 by window type).</summary>
        public static int TabTrackingType { get; set; } = 2;

        /// <summary>Whether the ribbon's key tips are hidden.</summary>
        public static bool HideKeyTip { get; set; }
    }
}

namespace TeltaTro.Application
{
    public partial class NativeContextMenus
    {
        /// <summary>The mini toolbar of the front window: the map's for a map window, none otherwise.</summary>
        public string GetCurrentMiniToolbarName()
        {
            var front = TeltaTroCore.OpenWindows;
            foreach (var window in front)
            {
                if (window.Id == TeltaTroCore.FrontWindowId)
                {
                    return window.Type == CoreWindowType.Map ? TeltaTro.Types.ContextMenuId.MapMiniToolBar.ToString() : null;
                }
            }
            return null;
        }
    }
}

namespace GartaTix
{
    using System.Collections.Generic;

    public partial interface ICoreController
    {
        /// <summary>The symbol clauses of the display styles of the given layers (maps[i], layers[i]).</summary>
        List<string> GetToolListForLayerDisplayProps(List<int> mapNumbers, List<int> layerNumbers);
    }

    public partial class CoreController
    {
        /// <summary>The stand-in core keeps no layer styles, so the list is empty.</summary>
        public List<string> GetToolListForLayerDisplayProps(List<int> mapNumbers, List<int> layerNumbers)
        {
            return new List<string>();
        }
    }
}

namespace TeltaTro.Application
{
    /// <summary>
    /// Stand-in for the host's extensibility implementation (TeltaTroExtensibilityImpl): the rule
    /// by which ribbon controls that add-ins and the shell create get a valid WPF name.
    /// </summary>
    public partial class TeltaTroExtensibilityImpl
    {
        /// <summary>A WPF element name from any text: letters, digits and underscores; a leading digit or empty text gets a leading underscore.</summary>
        public static string GetControlValidName(string name)
        {
            var sb = new System.Text.StringBuilder();
            foreach (var c in name ?? string.Empty)
            {
                sb.Append(char.IsLetterOrDigit(c) || c == '_' ? c : '_');
            }
            if (sb.Length == 0 || char.IsDigit(sb[0]))
            {
                sb.Insert(0, '_');
            }
            return sb.ToString();
        }
    }
}

namespace TeltaTro.MelsaNex.Interop
{
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>Stand-in for the host's style interop (StyleInterop): what the core's style clauses allow.</summary>
    public static partial class StyleInterop
    {
        /// <summary>
        /// True when at least one of the symbol clauses is a symbol that can be rotated: font and
        /// vector symbols can, picture symbols (a file name first) cannot.
        /// </summary>
        public static bool CanRotateSymbols(IEnumerable<string> symbolClauses)
        {
            return symbolClauses != null && symbolClauses.Any(s =>
            {
                var open = s?.IndexOf('(') ?? -1;
                return open >= 0 && !s.Substring(open + 1).TrimStart().StartsWith("\"");
            });
        }
    }
}

namespace TeltaTro.MelsaNex.Controls
{
    using System;
    using System.Windows.Media;

    /// <summary>
    /// Stand-in for the host's text style record (LabelFontDefinition) that the layout designer
    /// and the core exchange for the selected text frames. A null value means the selected
    /// frames differ in it (Merge).
    /// </summary>
    public partial class LabelFontDefinition : ICloneable
    {
        public FontFamily FontFamily { get; set; }
        public int? FontSize { get; set; }
        public bool? IsBold { get; set; }
        public bool? IsItalics { get; set; }
        public bool? IsUnderlined { get; set; }
        public bool? IsShadow { get; set; }
        public bool? IsAllCaps { get; set; }
        public bool? IsExpanded { get; set; }
        public bool? IsHalo { get; set; }
        public bool? IsHighlight { get; set; }
        public Color? FontColor { get; set; }
        public Color? BackgroundColor { get; set; }

        public object Clone()
        {
            return MemberwiseClone();
        }

        /// <summary>Keeps each value the other definition shares; a value that differs becomes null.</summary>
        public void Merge(LabelFontDefinition other)
        {
            if (other == null)
                return;
            if (!Equals(FontFamily, other.FontFamily)) FontFamily = null;
            if (FontSize != other.FontSize) FontSize = null;
            if (IsBold != other.IsBold) IsBold = null;
            if (IsItalics != other.IsItalics) IsItalics = null;
            if (IsUnderlined != other.IsUnderlined) IsUnderlined = null;
            if (IsShadow != other.IsShadow) IsShadow = null;
            if (IsAllCaps != other.IsAllCaps) IsAllCaps = null;
            if (IsExpanded != other.IsExpanded) IsExpanded = null;
            if (IsHalo != other.IsHalo) IsHalo = null;
            if (IsHighlight != other.IsHighlight) IsHighlight = null;
            if (FontColor != other.FontColor) FontColor = null;
            if (BackgroundColor != other.BackgroundColor) BackgroundColor = null;
        }

        /// <summary>Copies every value into the target.</summary>
        public void CopyTo(LabelFontDefinition target)
        {
            target.FontFamily = FontFamily;
            target.FontSize = FontSize;
            target.IsBold = IsBold;
            target.IsItalics = IsItalics;
            target.IsUnderlined = IsUnderlined;
            target.IsShadow = IsShadow;
            target.IsAllCaps = IsAllCaps;
            target.IsExpanded = IsExpanded;
            target.IsHalo = IsHalo;
            target.IsHighlight = IsHighlight;
            target.FontColor = FontColor;
            target.BackgroundColor = BackgroundColor;
        }
    }
}

namespace GartaTix
{
    using System.Collections.Generic;
    using TeltaTro.MelsaNex.Controls;

    public partial interface ICoreController
    {
        /// <summary>Fills the definition with the text style of the layout window's selected text (or its session font).</summary>
        void GetLayoutSelectedTextFontStyle(LabelFontDefinition fontDefinition, int layoutWindowId);

        /// <summary>Applies the text style to the layout window's selected text; toolName says which attribute changed.</summary>
        void SetLayoutSelectedTextFontStyle(LabelFontDefinition fontDefinition, int layoutWindowId, int toolName, bool addToUndoStack);
    }

    public partial class CoreController
    {
        private readonly Dictionary<int, LabelFontDefinition> _layoutTextStyles = new Dictionary<int, LabelFontDefinition>();

        /// <summary>The stand-in core keeps the last text style set for each layout window and hands it back.</summary>
        public void GetLayoutSelectedTextFontStyle(LabelFontDefinition fontDefinition, int layoutWindowId)
        {
            LabelFontDefinition style;
            if (fontDefinition != null && _layoutTextStyles.TryGetValue(layoutWindowId, out style))
            {
                style.CopyTo(fontDefinition);
            }
        }

        public void SetLayoutSelectedTextFontStyle(LabelFontDefinition fontDefinition, int layoutWindowId, int toolName, bool addToUndoStack)
        {
            if (fontDefinition != null)
            {
                _layoutTextStyles[layoutWindowId] = (LabelFontDefinition)fontDefinition.Clone();
            }
        }
    }
}

namespace TeltaTro.MelsaNex.NativeInterop
{
    /// <summary>The background effects of a font symbol (background, drop shadow, bold) as the layout tab shows them.</summary>
    public class TTFSymbolPatternInfo : SymbolPatternInfo
    {
        public TTFSymbolPatternInfo(int background, bool dropShadow, bool bold)
        {
            Type = SymbolProperties.SymbolType.EfficientFonts;
            Pattern = background;
            Background = background;
            DropShadow = dropShadow;
            Bold = bold;
        }

        public int Background { get; }
        public bool DropShadow { get; }
        public bool Bold { get; }
    }

    /// <summary>The display settings of an enhanced vector (custom) symbol as the layout tab shows them.</summary>
    public class CustomSymbolPatternInfo : SymbolPatternInfo
    {
        public CustomSymbolPatternInfo(bool showBackground, bool applyColor, bool displayAtActualSize, bool disableApplyColor)
        {
            Type = SymbolProperties.SymbolType.EnhancedVector;
            ShowBackground = showBackground;
            ApplyColor = applyColor;
            DisplayAtActualSize = displayAtActualSize;
            DisableApplyColor = disableApplyColor;
        }

        public bool ShowBackground { get; }
        public bool ApplyColor { get; }
        public bool DisplayAtActualSize { get; }
        public bool DisableApplyColor { get; }
    }

    /// <summary>An enhanced vector (custom) symbol.</summary>
    public class EFFSymbolProperties : SymbolProperties
    {
        public bool ShowBackground { get; set; }
        public bool ApplyColor { get; set; }
        public bool RenderNativeSize { get; set; }
        public bool Extended { get; set; }
    }
}
