/*
 * Draws a watermark in the adorner layer over a control: the watermark object is shown by a
 * half-opaque ContentPresenter, the adorner's only visual child. It is offset by the control's
 * left and top margin plus padding, and centered for ItemsControls other than ComboBox. Hit
 * testing is off so input reaches the control. Its Visibility follows the control's IsVisible
 * through a binding. Layout takes the control's RenderSize. The adorned element must be a Control,
 * because the constructor reads Margin through a cast.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using Binding = System.Windows.Data.Binding;

namespace TeltaTro.Controls.Controls.SyntaxEditorControl
{
    internal class WatermarkAdorner : Adorner
    {

        private readonly ContentPresenter contentPresenter;

        public WatermarkAdorner(UIElement adornedElement, object watermark)
            : base(adornedElement)
        {
            // Lets clicks and focus pass through the watermark to the control underneath.
            IsHitTestVisible = false;

            contentPresenter = new ContentPresenter
            {
                Content = watermark,
                Opacity = 0.5,
                Margin = new Thickness(Control.Margin.Left + Control.Padding.Left, Control.Margin.Top + Control.Padding.Top, 0, 0)
            };

            if (Control is ItemsControl && !(Control is ComboBox))
            {
                contentPresenter.VerticalAlignment = VerticalAlignment.Center;
                contentPresenter.HorizontalAlignment = HorizontalAlignment.Center;
            }

            Binding adornedElementBinding = new Binding("IsVisible")
            {
                Source = adornedElement,
                Converter = new BooleanToVisibilityConverter()
            };

            // Hides the watermark whenever the adorned control is not visible.
            SetBinding(VisibilityProperty, adornedElementBinding);
        }

        protected override int VisualChildrenCount { get { return 1; } }

        /// <summary>
        /// Cast throws InvalidCastException if the adorned element is not a Control.
        /// </summary>
        private Control Control { get { return (Control)AdornedElement; } }

        protected override Visual GetVisualChild(int index)
        {
            // The presenter is returned for any index since VisualChildrenCount is 1.
            return contentPresenter;
        }

        protected override Size MeasureOverride(Size constraint)
        {
            // Sizes the watermark to the control rather than to the constraint passed in.
            contentPresenter.Measure(Control.RenderSize);
            return Control.RenderSize;
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            contentPresenter.Arrange(new Rect(finalSize));
            return finalSize;
        }
    }
}
