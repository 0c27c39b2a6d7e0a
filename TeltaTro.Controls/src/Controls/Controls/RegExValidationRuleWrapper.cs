using System.Windows;

namespace TeltaTro.Controls.Controls
{
    /// <summary>
    /// Wrapper class to make RegExValidationRule Bindable
    /// </summary>
    public class RegExValidationRuleWrapper : DependencyObject
    {
        /// <summary>
        /// Overridden Validation Regular Expression.
        /// Default is a Wild card match "".
        /// </summary>
        public static readonly DependencyProperty PatternProperty =
            DependencyProperty.Register("Pattern", typeof(string), typeof(RegExValidationRuleWrapper), new FrameworkPropertyMetadata(string.Empty));

        /// <summary>
        /// ValidationRule is not a DependencyObject and cannot hold bindings, so Pattern and
        /// Message live here where XAML can bind them.
        /// </summary>
        public string Pattern
        {
            get
            {
                return (string)GetValue(PatternProperty);
            }
            set
            {
                SetValue(PatternProperty, value);
            }
        }


        /// <summary>
        /// Message to return if validation fails.
        /// </summary>
        public static readonly DependencyProperty MessageProperty =
            DependencyProperty.Register("Message", typeof(string), typeof(RegExValidationRuleWrapper), new FrameworkPropertyMetadata(string.Empty));

        /// <summary>
        /// A blank or whitespace Message makes RegExValidationRule fall back to the resource text
        /// built from Pattern.
        /// </summary>
        public string Message
        {
            get
            {
                return (string)GetValue(MessageProperty);
            }
            set
            {
                SetValue(MessageProperty, value);
            }
        }
    }
}
