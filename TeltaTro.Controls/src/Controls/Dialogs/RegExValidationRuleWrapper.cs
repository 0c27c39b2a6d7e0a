/*
 * Carries the bindable settings for RegExValidationRule: the pattern, an optional custom error
 * message and a switch that turns validation off. All defaults leave validation in effect but with
 * an empty pattern, which the rule treats as accepting everything.
 */
using System.Windows;

namespace TeltaTro.Controls.Dialogs
{
    public class RegExValidationRuleWrapper : DependencyObject
    {
        /// <summary>
        /// The empty default makes the rule accept any value until a pattern is bound or set.
        /// </summary>
        public static readonly DependencyProperty PatternProperty =
        DependencyProperty.Register(
            "Pattern",
            typeof(string),
            typeof(RegExValidationRuleWrapper),
            new FrameworkPropertyMetadata(string.Empty));

        public string Pattern
        {
            get => (string)GetValue(PatternProperty);
            set => SetValue(PatternProperty, value);
        }

        public static readonly DependencyProperty MessageProperty =
           DependencyProperty.Register(
               "Message",
               typeof(string),
               typeof(RegExValidationRuleWrapper),
               new FrameworkPropertyMetadata(string.Empty));

        public string Message
        {
            get => (string)GetValue(MessageProperty);
            set => SetValue(MessageProperty, value);
        }

        /// <summary>
        /// When TurnOff is true, the rule returns its valid result before looking at the pattern.
        /// </summary>
        public static readonly DependencyProperty TurnOffProperty =
            DependencyProperty.Register(
                "TurnOff",
                typeof(bool),
                typeof(RegExValidationRuleWrapper),
                new FrameworkPropertyMetadata(false));

        public bool TurnOff
        {
            get => (bool)GetValue(TurnOffProperty);
            set => SetValue(TurnOffProperty, value);
        }
    }
}
