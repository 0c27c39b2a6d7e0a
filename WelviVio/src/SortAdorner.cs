/*
 * An adorner that paints a small black triangle at the right edge of the adorned element: pointing
 * up for ascending, down for descending. Direction is fixed at construction, so changing it means
 * replacing the adorner.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;

namespace WelviVio
{
    /// <summary>
    /// Draws the sort arrow on the header of the column the table list is sorted by.
    /// </summary>
    public class SortAdorner : Adorner
    {
        /// <summary>
        /// Both shapes are 7 units wide and 4 high, so one offset places either of them.
        /// </summary>
        private static readonly Geometry AscGeometry = Geometry.Parse("M 0 4 L 3.5 0 L 7 4 Z");
        private static readonly Geometry DescGeometry = Geometry.Parse("M 0 0 L 3.5 4 L 7 0 Z");

        public ListSortDirection Direction { get; private set; }

        public SortAdorner(UIElement element, ListSortDirection dir)
            : base(element)
        {
            Direction = dir;
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            base.OnRender(drawingContext);
            // Elements narrower than 20 units get no arrow, since the arrow is inset 15 units from
            // the right edge.
            if (AdornedElement.RenderSize.Width < 20)
                return;
            // Example: a 100 by 25 header moves the origin to (85, 10), which puts the 4-unit-high
            // triangle near the vertical middle.
            var transform = new TranslateTransform(AdornedElement.RenderSize.Width - 15,
                (AdornedElement.RenderSize.Height - 5) / 2);
            drawingContext.PushTransform(transform);
            drawingContext.DrawGeometry(Brushes.Black, null,
                Direction == ListSortDirection.Ascending ? AscGeometry : DescGeometry);
            drawingContext.Pop();
        }
    }
}
