/*
 * Holds the values ComboSelectedRule reads at validation time as dependency properties, so XAML
 * bindings can feed them to a rule that is not itself a DependencyObject.
 */
using System.Windows;

namespace TeltaTro.Controls.Controls
{
    /// <summary>
    /// Wrapper class to make ComboSelectedRule Bindable
    /// </summary>
    public class ComboSelectedRuleWrapper : DependencyObject
    {
        /// <summary>
        /// Object defaults to null, which matches neither combo type, so a rule whose Object is
        /// never bound reports success.
        /// </summary>
        public static readonly DependencyProperty ObjectProperty =
            DependencyProperty.Register("Object", typeof(object), typeof(ComboSelectedRuleWrapper), new FrameworkPropertyMetadata(null));

        public object Object
        {
            get
            {
                return this.GetValue(ObjectProperty);
            }
            set
            {
                this.SetValue(ObjectProperty, value);
            }
        }

        /// <summary>
        /// Pattern and Message default to an empty string; the rule treats a blank Message as a
        /// request for the resource text built from Pattern.
        /// </summary>
        public static readonly DependencyProperty PatternProperty =
            DependencyProperty.Register("Pattern", typeof(string), typeof(ComboSelectedRuleWrapper), new FrameworkPropertyMetadata(string.Empty));

        public string Pattern
        {
            get
            {
                return (string)this.GetValue(PatternProperty);
            }
            set
            {
                this.SetValue(PatternProperty, value);
            }
        }

        public static readonly DependencyProperty MessageProperty =
            DependencyProperty.Register("Message", typeof(string), typeof(ComboSelectedRuleWrapper), new FrameworkPropertyMetadata(string.Empty));

        public string Message
        {
            get
            {
                return (string)this.GetValue(MessageProperty);
            }
            set
            {
                this.SetValue(MessageProperty, value);
            }
        }
    }
}
