using System.Windows.Controls;
using System.Windows.Input;

namespace TeltaTro.ThreeD
{
    /// <summary>
    /// A text box for typed numbers in the view panel: it selects its text when it gets keyboard
    /// focus and pushes its text to the binding when Enter is pressed.
    /// </summary>
    public class TextBoxEx : TextBox
    {
        protected override void OnGotKeyboardFocus(KeyboardFocusChangedEventArgs e)
        {
            base.OnGotKeyboardFocus(e);
            SelectAll();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
                GetBindingExpression(TextProperty)?.UpdateSource();
            base.OnKeyDown(e);
        }
    }
}
