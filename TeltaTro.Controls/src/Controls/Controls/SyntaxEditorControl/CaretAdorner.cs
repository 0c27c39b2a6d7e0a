using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Media;

namespace TeltaTro.Controls.Controls.SyntaxEditorControl
{
    /// <summary>
    /// adorner class used to draw in the caret layer
    /// </summary>
    class CaretAdorner : Adorner
    {
        private readonly ContentPresenter contentPresenter;

        /// <summary>
        /// create new adorner to the adorned layer using the supplied data template
        /// </summary>
        /// <param name="adornedElement">adorned layer</param>
        /// <param name="content">data template used to display carets</param>
        public CaretAdorner(UIElement adornedElement, object content) : base(adornedElement)
        {
            // we don't want any accidentalness
            IsHitTestVisible = false;
            // create new content presenter, which will draw using our data template
            contentPresenter = new ContentPresenter
            {
                Content = content,
                Opacity = 0.5,
                Margin = new Thickness(0)
            };
            AddVisualChild(contentPresenter);
            // Ties the adorner's visibility to whether the adorned element is visible, so carets
            // vanish when their host is hidden.
            var visibileBinding = new Binding("IsVisible")
            {
                Source = adornedElement,
                Converter = new BooleanToVisibilityConverter()
            };
            SetBinding(UIElement.VisibilityProperty, visibileBinding);
        }

        /// <summary>
        /// number of visual children, always 1 - our content presenter
        /// </summary>
        protected override int VisualChildrenCount { get { return 1; } }

        /// <summary>
        /// Provide easy access to the control we are decorating
        /// </summary>
        private UIElement Control { get { return AdornedElement; } }

        /// <summary>
        /// Always returns the single content presenter whatever the index, which matches
        /// VisualChildrenCount of 1.
        /// </summary>
        protected override Visual GetVisualChild(int index) { return contentPresenter; }

        /// <summary>
        /// measurements and layout of our adorner
        /// </summary>
        /// <param name="constraint"></param>
        /// <returns></returns>
        protected override Size MeasureOverride(Size constraint)
        {
            // Sized to the adorned element rather than the offered constraint, so the caret
            // template covers exactly the control's rendered area.
            contentPresenter.Measure(Control.RenderSize);
            return Control.RenderSize;
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            // The presenter fills the whole final rectangle starting at the adorner's origin.
            contentPresenter.Arrange(new Rect(finalSize));
            return finalSize;
        }
    }
}
