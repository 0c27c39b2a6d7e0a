/*
 * Supplies a repeating sequence of colors for automatic style overrides. The constructor first
 * looks up a qualitative color group with the fixed id through ColorBrewerXmlDataProvider, and
 * uses the eight built-in colors when that lookup finds nothing usable. NextColor advances a
 * shared index and wraps it at NumColors. CurrentColor reads that index or moves it to a matching
 * color. An index of -1 means no color has been handed out yet, so the first NextColor returns
 * index 0.
 */
using TeltaTro.Controls.Extensions;
using TeltaTro.Types.ColorPaletteUtilities;
using System.Windows.Media;

namespace TeltaTro.Controls.Controls
{
  internal class StyleOverrideColorPalette
  {
    private ColorGroup _colorGroup;
    /// <summary>
    /// Id of the group searched for in the loaded data; the built-in fallback group gets the same
    /// id.
    /// </summary>
    private const string GroupId = "QL48";

    public int NumColors { get; set; } = 1;

    public StyleOverrideColorPalette()
    {
      // InitColorBrewerPalette always runs first and sets the index to -1, so both paths start
      // from the same position.
      if (!InitColorBrewerPalette()) InitInlineColorPalette();
    }

    private int SelectedColorIndex { get; set; }

    private bool InitColorBrewerPalette()
    {
      SelectedColorIndex = -1;

      // .Result blocks the constructor until the asynchronous load completes. A null Instance
      // gives null here, which leads to the built-in palette.
      var colorGroups = ColorBrewerXmlDataProvider.Instance?.GetColorsAsync().Result;
      if (colorGroups != null && colorGroups.ContainsKey(ColorGroupType.Qualitative.GetEnumDescription()))
      {
        var colorGroup = colorGroups[ColorGroupType.Qualitative.GetEnumDescription()];
        _colorGroup = colorGroup.Find(x => x.Id == GroupId);
        if (_colorGroup != null)
          NumColors = _colorGroup.NumOfColors;
      }
      // Reports false when the group is missing or has no colors, which makes the constructor fall
      // back to the inline colors.
      return _colorGroup != null && _colorGroup.NumOfColors > 0;
    }

    public Color NextColor
    {
      get
      {
        if (_colorGroup != null)
        {
          // With 8 colors, starting from -1 the calls give 0, 1, …, 7, and then (7 + 1) % 8 wraps
          // back to 0.
          SelectedColorIndex = (SelectedColorIndex + 1) % NumColors;
          var color = _colorGroup.Colors[SelectedColorIndex];
          // Only RGB is copied, so every returned color is fully opaque.
          return Color.FromRgb((byte)color.R, (byte)color.G, (byte)color.B);
        }

        // Without a group there is nothing to rotate through, so white is returned.
        return Colors.White;
      }
    }

    public Color CurrentColor
    {
      get
      {
        // Before the first NextColor the index is -1, and the first color is reported.
        var selectedIndex = SelectedColorIndex < 0 ? 0 : SelectedColorIndex;
        var color = _colorGroup.Colors[selectedIndex];
        return Color.FromRgb((byte)color.R, (byte)color.G, (byte)color.B);
      }
      set => SelectedColorIndex = FindColor(value);
    }

    /// <summary>
    /// Compares RGB only and ignores alpha. Returns the index of the first match, or -1 when
    /// nothing matches, so the next NextColor restarts at index 0.
    /// </summary>
    private int FindColor(Color color)
    {
      if (_colorGroup.Colors != null)
        foreach (var paletteColor in _colorGroup.Colors)
          if (color.R == paletteColor.R && color.G == paletteColor.G && color.B == paletteColor.B)
            return _colorGroup.Colors.IndexOf(paletteColor);
      return -1;
    }

    private void InitInlineColorPalette()
    {
      _colorGroup = new ColorGroup
      {
        GroupName = "Set2",
        Id = GroupId,
        Colors = new System.Collections.ObjectModel.ObservableCollection<ColorPaletteColor>()
      };
      _colorGroup.Colors.Add(new ColorPaletteColor { B = 165, G = 194, R = 102 });
      _colorGroup.Colors.Add(new ColorPaletteColor { B = 98, G = 141, R = 252 });
      _colorGroup.Colors.Add(new ColorPaletteColor { B = 203, G = 160, R = 141 });
      _colorGroup.Colors.Add(new ColorPaletteColor { B = 195, G = 138, R = 231 });
      _colorGroup.Colors.Add(new ColorPaletteColor { B = 84, G = 216, R = 166 });
      _colorGroup.Colors.Add(new ColorPaletteColor { B = 47, G = 217, R = 255 });
      _colorGroup.Colors.Add(new ColorPaletteColor { B = 148, G = 196, R = 229 });
      _colorGroup.Colors.Add(new ColorPaletteColor { B = 179, G = 179, R = 179 });

      // NumColors follows the actual list length, so the modulo in NextColor stays within Colors.
      NumColors = _colorGroup.Colors.Count;
    }
  }
}
