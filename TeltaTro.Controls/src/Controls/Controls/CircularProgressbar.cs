/*
 * Draws a ring-shaped progress indicator directly in OnRender, with no child elements. It first
 * draws a full track circle in TrackColor, then a clockwise arc in SegmentColor that starts at the
 * top and sweeps Percentage out of 100. All four dependency properties are registered with
 * AffectsRender, so setting any of them invalidates the visual and WPF calls OnRender again.
 */
using System;
using System.Windows;
using System.Windows.Media;

namespace TeltaTro.Controls.Controls
{
    /// <summary>
    /// A ring that fills clockwise from the top to show a percentage (0 to 100).
    /// </summary>
    public class CircularProgressbar : FrameworkElement
    {
        /// <summary>
        /// The validate callback rejects NaN, so setting double.NaN throws ArgumentException.
        /// Values outside 0 to 100 are accepted here and only clamped when drawing.
        /// </summary>
        public static readonly DependencyProperty PercentageProperty =
            DependencyProperty.Register("Percentage", typeof(double), typeof(CircularProgressbar),
                new FrameworkPropertyMetadata(0d, FrameworkPropertyMetadataOptions.AffectsRender), v => v is double d && !double.IsNaN(d));

        /// <summary>
        /// One pen width serves both track and segment. Half of it is also taken off the radius in
        /// OnRender.
        /// </summary>
        public static readonly DependencyProperty StrokeThicknessProperty =
            DependencyProperty.Register("StrokeThickness", typeof(double), typeof(CircularProgressbar),
                new FrameworkPropertyMetadata(6d, FrameworkPropertyMetadataOptions.AffectsRender));

        public static readonly DependencyProperty SegmentColorProperty =
            DependencyProperty.Register("SegmentColor", typeof(Brush), typeof(CircularProgressbar),
                new FrameworkPropertyMetadata(Brushes.SteelBlue, FrameworkPropertyMetadataOptions.AffectsRender));

        public static readonly DependencyProperty TrackColorProperty =
            DependencyProperty.Register("TrackColor", typeof(Brush), typeof(CircularProgressbar),
                new FrameworkPropertyMetadata(Brushes.LightGray, FrameworkPropertyMetadataOptions.AffectsRender));

        public CircularProgressbar()
        {
            // Width and Height are set as local values, so they take precedence over style
            // setters. Callers resize the ring by setting Width and Height directly.
            Width = 60;
            Height = 60;
        }

        public double Percentage
        {
            get => (double)GetValue(PercentageProperty);
            set => SetValue(PercentageProperty, value);
        }

        public double StrokeThickness
        {
            get => (double)GetValue(StrokeThicknessProperty);
            set => SetValue(StrokeThicknessProperty, value);
        }

        public Brush SegmentColor
        {
            get => (Brush)GetValue(SegmentColorProperty);
            set => SetValue(SegmentColorProperty, value);
        }

        public Brush TrackColor
        {
            get => (Brush)GetValue(TrackColorProperty);
            set => SetValue(TrackColorProperty, value);
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            // The stroke is centred on the circle, so half the thickness comes off the radius to
            // keep it inside the bounds. For example, 60x60 with thickness 6 gives 30 - 3 = 27.
            // The radius is held at 0 when the stroke is wider than the smaller side.
            double radius = Math.Max(0, Math.Min(ActualWidth, ActualHeight) / 2 - StrokeThickness / 2);
            var center = new Point(ActualWidth / 2, ActualHeight / 2);
            drawingContext.DrawEllipse(null, new Pen(TrackColor, StrokeThickness), center, radius, radius);

            // Clamping means 150 draws as 100 and -5 draws as 0.
            double percentage = Math.Max(0, Math.Min(100, Percentage));
            if (percentage <= 0 || radius <= 0)
            {
                return;
            }
            // A full circle is drawn as an ellipse because an ArcSegment whose start and end
            // points coincide renders nothing.
            if (percentage >= 100)
            {
                drawingContext.DrawEllipse(null, new Pen(SegmentColor, StrokeThickness), center, radius, radius);
                return;
            }

            // The sweep is in radians, measured clockwise from the top. For example, 25 gives π/2.
            double angle = percentage / 100 * 2 * Math.PI;
            var start = new Point(center.X, center.Y - radius);
            // Screen y grows downward, so y uses minus cos. With centre (30,30), radius 27 and
            // 25%, the end is (57,30), the rightmost point.
            var end = new Point(center.X + radius * Math.Sin(angle), center.Y - radius * Math.Cos(angle));
            var figure = new PathFigure { StartPoint = start, IsClosed = false };
            // isLargeArc is true past half a turn, for example 75% gives 3π/2 > π. Without it, WPF
            // would draw the shorter arc between the same two points.
            figure.Segments.Add(new ArcSegment(end, new Size(radius, radius), 0, angle > Math.PI, SweepDirection.Clockwise, true));
            var geometry = new PathGeometry();
            geometry.Figures.Add(figure);
            drawingContext.DrawGeometry(null, new Pen(SegmentColor, StrokeThickness), geometry);
        }
    }
}
