using System.Windows;

namespace TeltaTro.Controls.Dialogs
{
    /// <summary>
    /// Bindable limits for IntegerMinMaxRule. The long.MinValue and long.MaxValue defaults leave
    /// the range open. For date and time columns the limits hold packed digits in forms such as
    /// yyyyMMdd.
    /// </summary>
    public class IntegerMinMaxRuleWrapper : DependencyObject
    {
        public static readonly DependencyProperty MinProperty =
       DependencyProperty.Register(
           "Min",
           typeof(long),
           typeof(IntegerMinMaxRuleWrapper),
           new FrameworkPropertyMetadata(long.MinValue));

        public long Min
        {
            get => (long)GetValue(MinProperty);
            set => SetValue(MinProperty, value);
        }

        public static readonly DependencyProperty MaxProperty =
         DependencyProperty.Register(
             "Max",
             typeof(long),
             typeof(IntegerMinMaxRuleWrapper),
             new FrameworkPropertyMetadata(long.MaxValue));

        public long Max
        {
            get => (long)GetValue(MaxProperty);
            set => SetValue(MaxProperty, value);
        }

        /// <summary>
        /// When true, IntegerMinMaxRule accepts anything, even empty or non-numeric text.
        /// </summary>
        public static readonly DependencyProperty TurnOffProperty =
        DependencyProperty.Register(
            "TurnOff",
            typeof(bool),
            typeof(IntegerMinMaxRuleWrapper),
            new FrameworkPropertyMetadata(false));

        public bool TurnOff
        {
            get => (bool)GetValue(TurnOffProperty);
            set => SetValue(TurnOffProperty, value);
        }
    }
}
