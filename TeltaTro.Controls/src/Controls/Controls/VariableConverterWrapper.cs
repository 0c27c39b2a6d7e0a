using System.Windows;

namespace TeltaTro.Controls.Controls
{
    /// <summary>
    /// The <see cref="StringFormatConverter"/> object to bind the variable to.
    /// </summary>
    public class VariableConverterWrapper : DependencyObject
    {
        /// <summary>
        /// Holds the current variable being bound to the wrapper.
        /// </summary>
        public static readonly DependencyProperty VariableProperty =
            DependencyProperty.Register("Variable", typeof(object), typeof(VariableConverterWrapper), new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Gets or sets the variable using the
        /// dependency property <see cref="VariableProperty"/>
        /// </summary>
        public object Variable
        {
            // Only an InputDialogVariable held here turns on formatting in StringFormatConverter;
            // null or any other type leaves values passing through unchanged. It is a dependency
            // property because the converter cannot hold a binding itself.
            get
            {
                return GetValue(VariableProperty);
            }

            set
            {
                SetValue(VariableProperty, value);
            }
        }
    }
}
