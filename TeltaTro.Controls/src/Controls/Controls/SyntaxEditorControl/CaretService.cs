using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;

namespace TeltaTro.Controls.Controls.SyntaxEditorControl
{
    /// <summary>
    /// Caret Handling service
    /// </summary>
    public static class CaretService
    {
        /// <summary>
        /// dependency property to attach caret to any <see cref="FrameworkElement"/>
        /// </summary>
        public static readonly DependencyProperty CaretProperty = DependencyProperty.RegisterAttached(
            "Caret", typeof(object), typeof(CaretService), new FrameworkPropertyMetadata(null, OnCaretChanged));

        /// <summary>
        /// attached property's value changed handler
        /// </summary>
        /// <param name="d"></param>
        /// <param name="e"></param>
        private static void OnCaretChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Hard cast: attaching the property to anything that is not a Control throws here.
            var control = (Control)d;
            // when target is loaded, we want to draw carets to its AdornerLayer
            control.Loaded -= Control_Loaded;
            control.Loaded += Control_Loaded;
            // only for textbases
            if (d is TextBoxBase)
            {
                // Handlers are removed before being added, so setting the value
                // twice keeps a single subscription.
                control.GotKeyboardFocus -= Control_GotKeyboardFocus;
                control.GotKeyboardFocus += Control_GotKeyboardFocus;
                // Losing keyboard focus runs the same handler as Loaded, adding a caret adorner
                // again so it shows while the box is unfocused.
                control.LostKeyboardFocus -= Control_Loaded;
                control.LostKeyboardFocus += Control_Loaded;
            }
        }

        /// <summary>
        /// remove carets when control gets focus
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void Control_GotKeyboardFocus(object sender, RoutedEventArgs e) { RemoveCaret((Control)sender); }

        /// <summary>
        /// show caret when control loads
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void Control_Loaded(object sender, RoutedEventArgs e) { ShowCaret((Control)sender); }

        /// <summary>
        /// remove all carets from caret layer
        /// </summary>
        /// <param name="control"></param>
        private static void RemoveCaret(UIElement control)
        {
            // Null when the element has no adorner layer above it yet; removal is then skipped.
            var layer = AdornerLayer.GetAdornerLayer(control);
            // the layer may not be available yet, e.g. when used in an ItemTemplate
            if (null == layer) return;
            var adorners = layer.GetAdorners(control);
            if (null == adorners) return;
            foreach (var adorner in adorners)
            {
                // Only caret adorners are removed; other adorners on the same element stay.
                if (adorner is CaretAdorner)
                {
                    // Hidden before removal so nothing from it is drawn while the layer updates.
                    adorner.Visibility = Visibility.Hidden;
                    layer.Remove(adorner);
                }
            }
        }

        /// <summary>
        /// show caret
        /// </summary>
        /// <param name="control"></param>
        private static void ShowCaret(Control control)
        {
            // Any existing caret adorner is removed first, so repeated calls keep a single caret.
            RemoveCaret(control);
            var layer = AdornerLayer.GetAdornerLayer(control);
            // the layer may not be available yet, e.g. when used in an ItemTemplate
            if (null != layer)
                layer.Add(new CaretAdorner(control, GetCaret(control)));
        }

        /// <summary>
        /// simpel setter
        /// </summary>
        /// <param name="d"></param>
        /// <param name="value"></param>
        public static void SetCaret(DependencyObject d, object value) { d.SetValue(CaretProperty, value); }

        /// <summary>
        /// simple getter
        /// </summary>
        /// <param name="d"></param>
        /// <returns></returns>
        public static object GetCaret(DependencyObject d) { return d.GetValue(CaretProperty); }
    }
}
