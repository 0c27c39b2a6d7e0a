/*
 * Color picker that offers sequential and diverging palettes sized to a requested number of bins,
 * built on the ColorBrewer base. Whenever BinCount changes, and again when the control loads,
 * InitializeColorPaletteValues waits for the base's scheme dictionary, filters each palette family
 * down to the groups whose color count matches, and then sets which panels are visible. Two radio
 * buttons switch between the sequential and diverging lists. A group selected from either list is
 * reshaped to the bin count before the base raises its change event. The control is its own
 * DataContext, so the XAML binds directly to these properties.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using TeltaTro.Controls.Extensions;
using TeltaTro.Types.ColorPaletteUtilities;
using TeltaTro.Types.Controls;

namespace TeltaTro.Controls
{
    /// <summary>
    /// Interaction logic for RangeThemeColorBrewer.xaml
    /// </summary>
    public partial class RangeThemeColorBrewer : ColorBrewer
    {
        #region DependencyProperties
        /// <summary>
        /// Defaults to 0. Every change, whether from a binding or from code, reruns palette
        /// initialization through OnBinCountPropertyChanged.
        /// </summary>
        public static readonly DependencyProperty BinCountProperty = DependencyProperty.Register("BinCount", typeof(int), typeof(RangeThemeColorBrewer), new PropertyMetadata(0, OnBinCountPropertyChanged));
        #endregion DependencyProperties

        #region PrivateVariables
        /// <summary>
        /// Starts at 9, but each initialization recomputes it from the Sequential schemes and
        /// clamps it to the bin count; if that key holds no schemes, the value left by the previous
        /// run carries over.
        /// </summary>
        private int _maxSequentialBinCount = 9;
        /// <summary>
        /// Largest diverging scheme size, 11 until schemes are read; UpdateUi compares the bin
        /// count against it.
        /// </summary>
        private int _maxDivergingBinCount = 11;
        private double _sequentialControlHeight;
        private double _divergingControlHeight;
        private ObservableCollection<ColorGroup> _sequentialSingleHueColorGroups;
        private ObservableCollection<ColorGroup> _sequentialMultiHueColorGroups;
        private ObservableCollection<ColorGroup> _divergingColorGroups;
        #endregion

        #region Constructor
        public RangeThemeColorBrewer()
        {
            InitializeComponent();
            // Runs after InitializeComponent so the named lists exist when their selection events
            // are hooked.
            HookEvents();

            // Bindings in the XAML resolve against this control's own properties.
            this.DataContext = this;
        }

        #endregion Constructor

        #region PublicProperties
        /// <summary>
        /// Gets or sets the bin count.
        /// </summary>
        /// <value>The bin count.</value>
        public int BinCount
        {
            get { return (int)GetValue(BinCountProperty); }
            set { SetValue(BinCountProperty, value); }
        }

        public double SequentialControlHeight
        {
            get
            {
                double height;
                // Each read parses the height again from the resource string and falls back to 230
                // when the string is not a number; the diverging height below works the same way
                // with 120.
                _sequentialControlHeight = double.TryParse(Properties.Resources.RangeThemeColorBrewer_Sequential_Height, out height) ? height : 230;
                return _sequentialControlHeight;
            }
            set
            {
                _sequentialControlHeight = value;
                NotifyPropertyChanged("SequentialControlHeight");
            }
        }

        public double DivergingControlHeight
        {
            get
            {
                double height;
                _divergingControlHeight = double.TryParse(Properties.Resources.RangeThemeColorBrewer_Diverging_Height, out height) ? height : 120;
                return _divergingControlHeight;
            }
            set
            {
                _divergingControlHeight = value;
                NotifyPropertyChanged("DivergingControlHeight");
            }
        }

        public ObservableCollection<ColorGroup> SequentialSingleHueColorGroups
        {
            get
            {
                return _sequentialSingleHueColorGroups;
            }
            set
            {
                _sequentialSingleHueColorGroups = value;
                NotifyPropertyChanged("SequentialSingleHueColorGroups");
            }
        }

        public ObservableCollection<ColorGroup> SequentialMultiHueColorGroups
        {
            get
            {
                return _sequentialMultiHueColorGroups;
            }
            set
            {
                _sequentialMultiHueColorGroups = value;
                NotifyPropertyChanged("SequentialMultiHueColorGroups");
            }
        }

        public ObservableCollection<ColorGroup> DivergingColorGroups
        {
            get
            {
                return _divergingColorGroups;
            }
            set
            {
                _divergingColorGroups = value;
                NotifyPropertyChanged("DivergingColorGroups");
            }
        }

        #endregion PublicProperties

        #region HelperFunctions

        /// <summary>
        /// Sets the selection changed.
        /// </summary>
        /// <param name="selectedColor">Color of the selected.</param>
        protected override void OnSelectedItemChanged(ColorGroup selectedColor)
        {
            // Works on a clone, so the group shown in the list keeps its own colors.
            var colorGroup = selectedColor.Clone();
            //For binCount = 2, we need a middle bin as well to determine areas of a side whereas multihue sequential for binCount
            //=2 doesn't have a middle bin. 
            if (BinCount == 2)
            {
                // Two-bin requests are listed with three-color groups, and dropping the middle
                // color leaves the two end colors.
                if (colorGroup.Colors.Count == 3)
                {
                    colorGroup.Colors.RemoveAt(1);
                }
            }
            else
            {
                // Groups with fewer colors than bins are extended: the first half is kept and the
                // rest is rebuilt in equal integer steps from the middle color toward the last
                // one. For example, with 9 colors and BinCount 12, startIndex is 4, colors 0 to 3
                // are kept, each channel steps by (last minus colors[4]) / 8, and eight new colors
                // bring the total to 12. Truncating division can leave the final color short of
                // the original last color. Groups with at least as many colors as bins are passed
                // on unchanged.
                if (BinCount > selectedColor.Colors.Count)
                {
                    short startIndex = (short)(selectedColor.Colors.Count / 2);
                    ColorPaletteColor startColor = colorGroup.Colors[startIndex];
                    ColorPaletteColor endColor = colorGroup.Colors[colorGroup.Colors.Count - 1];

                    short interpolatedR = (short)((endColor.R - startColor.R) / (BinCount - startIndex));
                    short interpolatedG = (short)((endColor.G - startColor.G) / (BinCount - startIndex));
                    short interpolatedB = (short)((endColor.B - startColor.B) / (BinCount - startIndex));

                    short tempR = startColor.R;
                    short tempG = startColor.G;
                    short tempB = startColor.B;

                    // Removing from the end down to startIndex keeps the lower indexes valid while
                    // items are removed.
                    for (var i = colorGroup.Colors.Count - 1; i >= startIndex; i--)
                    {
                        colorGroup.Colors.RemoveAt(i);
                    }

                    // The first added color is already one step past the middle color, so the
                    // middle color is not repeated.
                    for (var i = startIndex; i < BinCount; i++)
                    {
                        tempR += interpolatedR;
                        tempG += interpolatedG;
                        tempB += interpolatedB;
                        var newColor = new ColorPaletteColor { R = tempR, G = tempG, B = tempB };
                        colorGroup.Colors.Add(newColor);
                    }
                }
            }

            base.RaiseSelectedColorGroupChangedEvent(colorGroup);
        }

        private void SequentialRadioButton_OnChecked(object sender, RoutedEventArgs e)
        {
            // Returns without change while either list is null.
            if (DivergingColorList == null || SequentialColorList == null) return;
            // Only the newly checked button acts. Unchecking does nothing, because the other
            // button's handler swaps the lists.
            if (SequentialRadioButton.IsChecked.GetValueOrDefault())
            {
                DivergingColorList.Visibility = Visibility.Collapsed;
                SequentialColorList.Visibility = Visibility.Visible;
            }
        }

        private void DivergingRadioButton_OnChecked(object sender, RoutedEventArgs e)
        {
            if (DivergingColorList == null || SequentialColorList == null) return;
            if (DivergingRadioButton.IsChecked.GetValueOrDefault())
            {
                SequentialColorList.Visibility = Visibility.Collapsed;
                DivergingColorList.Visibility = Visibility.Visible;
            }
        }

        #endregion HelperFunctions

        #region EventHandling

        /// <summary>
        /// Called when [bin count property changed].
        /// </summary>
        /// <param name="d">The d.</param>
        /// <param name="e">The <see cref="DependencyPropertyChangedEventArgs" /> instance containing the event data.</param>
        private static void OnBinCountPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is RangeThemeColorBrewer colorBrewer)
            {
                // NewValue comes from an int property, so it normally parses; 0 is the fallback.
                if (!int.TryParse(e.NewValue.ToString(), out var binCount))
                {
                    binCount = 0;
                }

                colorBrewer.InitializeColorPaletteValues(binCount);
            }
        }
       
        private void RangeThemeColorBrewerOnLoaded(object sender, RoutedEventArgs e)
        {
            // Initialization also runs on Loaded, so the lists fill even when BinCount keeps its
            // default.
            InitializeColorPaletteValues(BinCount);
        }

        private void InitializeColorPaletteValues(int binCount)
        {
            // Reading Result blocks the calling thread until the scheme task finishes.
            ColorSchemes = ColorSchemesTask.Result;
            var sequentialColorSchemes = new List<ColorGroup>();
            // A missing key leaves an empty list, so that family shows no groups.
            if (ColorSchemes.ContainsKey(ColorGroupType.Sequential.GetEnumDescription()))
            {
                sequentialColorSchemes = ColorSchemes[ColorGroupType.Sequential.GetEnumDescription()];
            }

            //Work on SingleHue Color Schemes
            if (sequentialColorSchemes.Count > 0)
            {
                _maxSequentialBinCount = sequentialColorSchemes.Max(x => x.NumOfColors);
            }
            // A bin count above the largest sequential scheme keeps the largest size. For example,
            // with schemes up to 9 and binCount 12, 9-color groups are listed, and
            // OnSelectedItemChanged later stretches the selected one to 12.
            if (binCount < _maxSequentialBinCount)
            {
                _maxSequentialBinCount = binCount;
            }

            // For two bins, three-color groups are listed, because OnSelectedItemChanged trims the
            // selected one to two colors.
            SequentialSingleHueColorGroups = _maxSequentialBinCount == 2 ? new ObservableCollection<ColorGroup>(sequentialColorSchemes.Where(x => x.NumOfColors == _maxSequentialBinCount + 1)) : new ObservableCollection<ColorGroup>(sequentialColorSchemes.Where(x => x.NumOfColors == _maxSequentialBinCount));

            //Work on MultiHue Color Schemes
            var sequentialMultiHueColorSchemes = new List<ColorGroup>();
            if (ColorSchemes.ContainsKey(ColorGroupType.SequentialMultihue.GetEnumDescription()))
            {
                sequentialMultiHueColorSchemes = ColorSchemes[ColorGroupType.SequentialMultihue.GetEnumDescription()];
            }

            SequentialMultiHueColorGroups = _maxSequentialBinCount == 2 ? new ObservableCollection<ColorGroup>(sequentialMultiHueColorSchemes.Where(x => x.NumOfColors == _maxSequentialBinCount + 1)) : new ObservableCollection<ColorGroup>(sequentialMultiHueColorSchemes.Where(x => x.NumOfColors == _maxSequentialBinCount));

            //Work on Diverging Color Schemes
            var divergingColorSchemes = new List<ColorGroup>();
            if (ColorSchemes.ContainsKey(ColorGroupType.Diverging.GetEnumDescription()))
            {
                divergingColorSchemes = ColorSchemes[ColorGroupType.Diverging.GetEnumDescription()];
            }
            // Diverging groups are matched against the unclamped bin count, so a count above every
            // diverging size yields an empty list; here too, three-color groups stand in for two
            // bins.
            DivergingColorGroups = binCount == 2 ? new ObservableCollection<ColorGroup>(divergingColorSchemes.Where(x => x.NumOfColors == binCount + 1)) : new ObservableCollection<ColorGroup>(divergingColorSchemes.Where(x => x.NumOfColors == binCount));

            if (divergingColorSchemes.Count > 0)
            {
                // Taken from all diverging schemes rather than the filtered list, for use by
                // UpdateUi.
                _maxDivergingBinCount = divergingColorSchemes.Max(x => x.NumOfColors);
            }
            //Update UI
            UpdateUi(binCount);
        }

        #endregion EventHandling

        private void UpdateUi(int binCount)
        {
            // A bin count beyond every diverging size forces the sequential list and hides the
            // scheme choice; for example, 12 bins with diverging sizes up to 11.
            if (binCount > _maxDivergingBinCount)
            {
                SequentialRadioButton.IsChecked = true;
            }

            SchemeOptionPanel.Visibility = binCount <= _maxDivergingBinCount ? Visibility.Visible : Visibility.Collapsed;
            // With no schemes at all, both lists and the option panel are hidden and only the
            // error text is shown.
            if (ColorSchemes.Count == 0)
            {
                SchemeOptionPanel.Visibility = Visibility.Collapsed;
                SequentialColorList.Visibility = Visibility.Collapsed;
                DivergingColorList.Visibility = Visibility.Collapsed;
                ErrorTextBlock.Visibility = Visibility.Visible;
            }
        }

        private void HookEvents()
        {
            Loaded += RangeThemeColorBrewerOnLoaded;

            // Both lists report selections to the same base handler; a list that is null is
            // skipped.
            if (SequentialColorList != null) SequentialColorList.SelectedColorGroupChanged += ColorSelectionChanged;

            if (DivergingColorList != null) DivergingColorList.SelectedColorGroupChanged += ColorSelectionChanged;
        }
    }
}
