/*
 * Holds a single bindable object, defaulting to null, so that StringFormatConverter can receive a
 * bound variable even though a converter cannot hold bindings itself.
 */
using System.Windows;

namespace TeltaTro.Controls.Dialogs
{
    public class VariableConverterWrapper : DependencyObject
    {
        public static readonly DependencyProperty VariableProperty =
            DependencyProperty.Register(
                "Variable",
                typeof(object),
                typeof(VariableConverterWrapper)
                , new FrameworkPropertyMetadata(null));

        public object Variable
        {
            get => GetValue(VariableProperty);
            set => SetValue(VariableProperty, value);
        }
    }
}
