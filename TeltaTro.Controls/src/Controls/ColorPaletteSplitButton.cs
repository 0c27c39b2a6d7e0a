using System;
using System.Windows;
using System.Windows.Media;
using Syncfusion.Windows.Tools.Controls;

namespace TeltaTro.Controls
{
    /// <summary>
    /// A split button that picks a colour: the button part applies the selected colour again, the
    /// drop-down holds a colour palette. Choosing a colour makes it the selected colour.
    /// </summary>
    public class ColorPaletteSplitButton : SplitButton
    {
        public static readonly DependencyProperty SelectedColorProperty =
            DependencyProperty.Register("SelectedColor", typeof(Color), typeof(ColorPaletteSplitButton),
                new PropertyMetadata(Colors.Black, (d, e) => ((ColorPaletteSplitButton)d).OnSelectedColorChanged()));

        private readonly ColorPickerPalette _palette = new ColorPickerPalette();
        private bool _settingPalette;

        public ColorPaletteSplitButton()
        {
            Items.Add(_palette);
            _palette.ColorChanged += (d, e) =>
            {
                if (_settingPalette || !(e.NewValue is Color color))
                {
                    return;
                }
                MouseOverColor = color;
                MouseOverColorChanged?.Invoke(this, EventArgs.Empty);
                SelectedColor = color;
                IsDropDownOpen = false;
            };
            IsDropDownOpenChanged += (d, e) =>
            {
                if (IsDropDownOpen)
                {
                    ColorPaletteOpen?.Invoke(this, EventArgs.Empty);
                }
                else
                {
                    ColorPaletteClosed?.Invoke(this, EventArgs.Empty);
                }
            };
            Click += (s, e) => SelectedColorChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Raised when a colour is chosen (or the button part is pressed).</summary>
        public event EventHandler SelectedColorChanged;

        /// <summary>Raised when the colour under the mouse in the palette changes.</summary>
        public event EventHandler MouseOverColorChanged;

        public event EventHandler ColorPaletteOpen;

        public event EventHandler ColorPaletteClosed;

        public Color SelectedColor
        {
            get => (Color)GetValue(SelectedColorProperty);
            set => SetValue(SelectedColorProperty, value);
        }

        /// <summary>The colour last pointed at in the palette.</summary>
        public Color MouseOverColor { get; private set; }

        /// <summary>The palette of the drop-down.</summary>
        public ColorPickerPalette Palette => _palette;

        private void OnSelectedColorChanged()
        {
            _settingPalette = true;
            _palette.Color = SelectedColor;
            _settingPalette = false;
            SelectedColorChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
