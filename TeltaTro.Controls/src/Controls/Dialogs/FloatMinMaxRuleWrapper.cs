/*
 * Carries the bindable settings for FloatMinMaxRule: the lower and upper bounds and a switch that
 * turns validation off. Its unset defaults, the full double range and TurnOff false, accept any
 * parsable number.
 */
using System.Windows;

namespace TeltaTro.Controls.Dialogs
{
    public class FloatMinMaxRuleWrapper : DependencyObject
    {
        /// <summary>
        /// Min defaults to double.MinValue and Max to double.MaxValue, so an unbound side puts no
        /// practical limit on that end of the range.
        /// </summary>
        public static readonly DependencyProperty MinProperty =
       DependencyProperty.Register(
           "Min",
           typeof(double),
           typeof(FloatMinMaxRuleWrapper),
           new FrameworkPropertyMetadata(double.MinValue));

        public double Min
        {
            get => (double)GetValue(MinProperty);
            set => SetValue(MinProperty, value);
        }

        public static readonly DependencyProperty MaxProperty =
         DependencyProperty.Register(
             "Max",
             typeof(double),
             typeof(FloatMinMaxRuleWrapper),
             new FrameworkPropertyMetadata(double.MaxValue));

        public double Max
        {
            get => (double)GetValue(MaxProperty);
            set => SetValue(MaxProperty, value);
        }

        /// <summary>
        /// When TurnOff is true, the rule returns valid before it parses anything.
        /// </summary>
        public static readonly DependencyProperty TurnOffProperty =
        DependencyProperty.Register(
            "TurnOff",
            typeof(bool),
            typeof(FloatMinMaxRuleWrapper),
            new FrameworkPropertyMetadata(false));

        public bool TurnOff
        {
            get => (bool)GetValue(TurnOffProperty);
            set => SetValue(TurnOffProperty, value);
        }
    }
}
