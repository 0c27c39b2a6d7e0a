/*
 * A DependencyObject that holds three bindable values: an arbitrary object, a pattern string and a
 * message string. Because it is a DependencyObject, each value can be the target of a WPF binding.
 * A ValidationRule is not a DependencyObject, so it cannot hold bindings itself.
 */
using System.Windows;

namespace TeltaTro.Controls.Dialogs
{
    public class ComboSelectedRuleWrapper : DependencyObject        
    {
        /// <summary>
        /// The value is typed object and defaults to null, so any value can be stored and nothing
        /// here checks its type.
        /// </summary>
        public static readonly DependencyProperty ObjectProperty =
            DependencyProperty.Register(
                "Object",
                typeof(object),
                typeof(ComboSelectedRuleWrapper),
                new FrameworkPropertyMetadata(null));

        public object Object 
        {
            get => GetValue(ObjectProperty);
            set => SetValue(ObjectProperty, value);
        }

        /// <summary>
        /// Pattern and Message default to the empty string rather than null, so a reader that never
        /// sets them still gets a non-null string.
        /// </summary>
        public static readonly DependencyProperty PatternProperty =
           DependencyProperty.Register(
               "Pattern",
               typeof(string),
               typeof(ComboSelectedRuleWrapper),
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
              typeof(ComboSelectedRuleWrapper),
              new FrameworkPropertyMetadata(string.Empty));

        public string Message
        {
            get => (string)GetValue(MessageProperty);
            set => SetValue(MessageProperty, value);
        }
    }
}
