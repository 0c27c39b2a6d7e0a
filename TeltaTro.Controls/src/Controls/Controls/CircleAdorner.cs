/*
 * Draws a small red bubble with a black outline and a white centred label on top of another
 * element. OnRender places the circle at 20% of the adorned element's desired width and 75% of its
 * height, and sizes it to fit the text. BubbleText must be set before the adorner first renders,
 * because FormattedText rejects null text.
 */
namespace TeltaTro.Controls.Controls
{
    using System;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Documents;
    using System.Windows.Media;

    public class CircleAdorner : Adorner
    {
        #region PublicMethods
        public CircleAdorner(UIElement adornedElement)
            : base(adornedElement)
        {

        }
        #endregion

        #region ProtectedMethods
        /// <summary>
        /// <param name="drawingContext">Drawing context for the adorner</param>
        /// </summary>
        protected override void OnRender(DrawingContext drawingContext)
        {
            // Built from the size only, so the rectangle starts at (0,0) in the adorned element's
            // coordinates and TopLeft is that origin.
            var rectangle = new Rect(AdornedElement.DesiredSize);
            double dpiX = VisualTreeHelper.GetDpi(this).PixelsPerDip;
            var redbrush = new SolidColorBrush(Colors.Red);
            var pen = new Pen(new SolidColorBrush(Colors.Black), 1.0);
            var echoPoint = rectangle.TopLeft;
            // Example: a desired size of 100×40 puts the centre at (20, 30).
            echoPoint.X += rectangle.Width * 0.2;
            echoPoint.Y += rectangle.Height * 0.75;
            var alignment = new FormattedText(BubbleText,
                CultureInfo.CurrentCulture, FlowDirection.LeftToRight, new Typeface("Tahoma"), 9.0, Brushes.White, dpiX)
                { TextAlignment = TextAlignment.Center };
            // The radius is half the larger of the text's width and height, plus 1, so the text
            // fits inside the circle. A label 12 wide and 11 high gives a radius of 7.
            var outerEllipse = Math.Max(alignment.WidthIncludingTrailingWhitespace, alignment.Height) / 2 + 1;
            drawingContext.DrawEllipse(redbrush, pen, echoPoint, outerEllipse, outerEllipse);
            // The text origin starts at the circle centre. Center alignment centres the text on it
            // horizontally, and lifting it by half the text height centres it vertically.
            echoPoint.Y -= alignment.Height / 2;
            drawingContext.DrawText(alignment, echoPoint);
        }
        #endregion

        #region PublicProperties
        public string BubbleText { get; set; }
        #endregion
    }
}
