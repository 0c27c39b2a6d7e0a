// Stand-in for the Syncfusion WPF suite (commercial, not served): the radial slider, written from the
// project's callers (Minimum, Maximum, Value, StartAngle, EndAngle, RangeStart) on the standard WPF slider.
using System.Windows;
using System.Windows.Controls;

namespace Syncfusion.Windows.Controls.Navigation
{
    public partial class SfRadialSlider : Slider
    {
        public static readonly DependencyProperty StartAngleProperty = DependencyProperty.Register(
            nameof(StartAngle), typeof(double), typeof(SfRadialSlider), new PropertyMetadata(0d));

        public static readonly DependencyProperty EndAngleProperty = DependencyProperty.Register(
            nameof(EndAngle), typeof(double), typeof(SfRadialSlider), new PropertyMetadata(360d));

        public static readonly DependencyProperty RangeStartProperty = DependencyProperty.Register(
            nameof(RangeStart), typeof(double), typeof(SfRadialSlider), new PropertyMetadata(0d));

        /// <summary>The angle of the dial where Minimum lies; the stand-in shows a straight slider.</summary>
        public double StartAngle
        {
            get { return (double)GetValue(StartAngleProperty); }
            set { SetValue(StartAngleProperty, value); }
        }

        /// <summary>The angle of the dial where Maximum lies.</summary>
        public double EndAngle
        {
            get { return (double)GetValue(EndAngleProperty); }
            set { SetValue(EndAngleProperty, value); }
        }

        /// <summary>The value from which the selected range is drawn.</summary>
        public double RangeStart
        {
            get { return (double)GetValue(RangeStartProperty); }
            set { SetValue(RangeStartProperty, value); }
        }
    }
}
