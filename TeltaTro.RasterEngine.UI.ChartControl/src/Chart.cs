using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;

namespace TeltaTro.RasterEngine.UI.ChartControl
{
    /// <summary>
    /// Line chart of profile series. The wheel zooms, dragging pans when
    /// <see cref="AllowPanning"/> is set, and a click selects the nearest point of the selected
    /// series when <see cref="AllowSelection"/> is set (raising "MarkerPoint").
    /// </summary>
    public class Chart : Border, INotifyPropertyChanged
    {
        /// <summary>
        /// On change, the CollectionChanged handler moves from the old collection to the new one,
        /// so only the current collection triggers redraws.
        /// </summary>
        public static readonly DependencyProperty DataSeriesCollectionProperty =
            DependencyProperty.Register("DataSeriesCollection", typeof(IEnumerable), typeof(Chart),
                new FrameworkPropertyMetadata(null, OnDataSeriesCollectionChanged));

        private readonly Canvas _canvas = new Canvas { ClipToBounds = true, Background = Brushes.White };
        private double _zoom = 1.0;
        private Vector _offset;
        private Point? _dragStart;

        public Chart()
        {
            Child = _canvas;
            BorderBrush = Brushes.Silver;
            BorderThickness = new Thickness(1);
            AllowSelection = true;
            Resources["SelectionCursor"] = new TextBlock { Cursor = Cursors.Cross };
            Resources["PanCursor"] = new TextBlock { Cursor = Cursors.Hand };
            // Point positions depend on the canvas size, so every resize rebuilds the drawing.
            SizeChanged += (s, e) => Redraw();
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public IEnumerable DataSeriesCollection
        {
            get { return (IEnumerable)GetValue(DataSeriesCollectionProperty); }
            set { SetValue(DataSeriesCollectionProperty, value); }
        }

        public bool AllowPanning { get; set; }

        public bool AllowSelection { get; set; }

        public double Zoom
        {
            get { return _zoom; }
        }

        public Vector Offset
        {
            get { return _offset; }
        }

        public DataSeries SelectedDataSeries
        {
            // A NullDataSeries never counts as the selected series, even when its IsSelected is
            // true.
            get { return Series.FirstOrDefault(s => s.IsSelected && !(s is NullDataSeries)); }
        }

        private IEnumerable<DataSeries> Series
        {
            get { return DataSeriesCollection == null ? Enumerable.Empty<DataSeries>() : DataSeriesCollection.OfType<DataSeries>(); }
        }

        /// <summary>Back to the whole profile: no zoom, no pan.</summary>
        public void ResetChart()
        {
            _zoom = 1.0;
            _offset = new Vector();
            Redraw();
            OnPropertyChanged("Zoom");
            OnPropertyChanged("Offset");
        }

        public bool IsFitToWindow()
        {
            // Compares with a tolerance because zoom is built by repeated multiplication and may
            // miss 1.0 by a rounding error.
            return Math.Abs(_zoom - 1.0) < 1e-9 && _offset.Length < 1e-9;
        }

        /// <summary>Caches the drawing as a bitmap while on; exports switch it off to render sharply.</summary>
        public void UseBitmapCache(bool use)
        {
            CacheMode = use ? new BitmapCache() : null;
        }

        protected override void OnMouseWheel(MouseWheelEventArgs e)
        {
            base.OnMouseWheel(e);
            // Each notch up multiplies by 1.25 and each notch down by 0.8; the zoom never drops
            // below 1. Example: 1 → 1.25 → 1.5625, then two notches down give 1.25 and then 1.0.
            _zoom = Math.Max(1.0, _zoom * (e.Delta > 0 ? 1.25 : 0.8));
            Redraw();
            OnPropertyChanged("Zoom");
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
            var position = e.GetPosition(_canvas);
            // Panning takes precedence; while AllowPanning is set, a click never selects.
            if (AllowPanning)
            {
                _dragStart = position;
                // Mouse capture keeps the drag going outside the control and makes sure the
                // button-up event arrives.
                CaptureMouse();
                return;
            }

            if (AllowSelection)
                SelectNearest(position);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (_dragStart == null)
                return;
            var position = e.GetPosition(_canvas);
            // Adds only the movement since the last event, because _dragStart moves forward on
            // each event.
            _offset += position - _dragStart.Value;
            _dragStart = position;
            Redraw();
            OnPropertyChanged("Offset");
        }

        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonUp(e);
            if (_dragStart != null)
            {
                _dragStart = null;
                ReleaseMouseCapture();
            }
        }

        private static void OnDataSeriesCollectionChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var chart = (Chart)d;
            var oldCollection = e.OldValue as INotifyCollectionChanged;
            if (oldCollection != null)
                oldCollection.CollectionChanged -= chart.OnSeriesChanged;
            var newCollection = e.NewValue as INotifyCollectionChanged;
            if (newCollection != null)
                newCollection.CollectionChanged += chart.OnSeriesChanged;
            chart.Redraw();
        }

        private void OnSeriesChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            Redraw();
        }

        private void SelectNearest(Point position)
        {
            // With no selected series, the first non-null series that has points is used and
            // becomes selected.
            var series = SelectedDataSeries ?? Series.FirstOrDefault(s => !(s is NullDataSeries) && s.Points.Count > 0);
            if (series == null || series.Points.Count == 0)
                return;
            var transform = GetTransform();
            // Distance is measured on screen X only, ignoring Y. On a tie, OrderBy keeps the
            // earlier point.
            series.SelectedPoint = series.Points.OrderBy(p => Math.Abs(transform(p).X - position.X)).First();
            series.IsSelected = true;
            Redraw();
            OnPropertyChanged("MarkerPoint");
        }

        private Func<DataPoint, Point> GetTransform()
        {
            // Bounds cover every visible series, NullDataSeries included, so all series share one
            // scale.
            var points = Series.Where(s => s.IsVisible).SelectMany(s => s.Points).ToList();
            double minX = points.Count == 0 ? 0 : points.Min(p => p.X);
            double maxX = points.Count == 0 ? 1 : points.Max(p => p.X);
            double minY = points.Count == 0 ? 0 : points.Min(p => p.Y);
            double maxY = points.Count == 0 ? 1 : points.Max(p => p.Y);
            // At least 1, so nothing collapses before the first layout gives the canvas a size.
            double width = Math.Max(1, _canvas.ActualWidth);
            double height = Math.Max(1, _canvas.ActualHeight);
            // A zero span becomes 1 to avoid dividing by zero when all points share an X or a Y. A
            // single point then lands at the bottom-left corner plus the offset.
            double spanX = maxX - minX == 0 ? 1 : maxX - minX;
            double spanY = maxY - minY == 0 ? 1 : maxY - minY;
            // Local copies keep the values from when the transform was built, even if the fields
            // change later.
            double zoom = _zoom;
            Vector offset = _offset;
            // Y is flipped because canvas Y grows downward, and zoom scales away from the min
            // corner. Example: X from 0 to 100, width 400 and zoom 2 put X = 50 at 400 plus
            // offset.X.
            return p => new Point(
                (p.X - minX) / spanX * width * zoom + offset.X,
                height - (p.Y - minY) / spanY * height * zoom + offset.Y);
        }

        private void Redraw()
        {
            // The canvas is rebuilt from scratch on every call, so no shape from an earlier draw
            // survives.
            _canvas.Children.Clear();
            var transform = GetTransform();
            foreach (var series in Series.Where(s => s.IsVisible && !(s is NullDataSeries)))
            {
                var line = new Polyline
                {
                    Stroke = series.IsSelected ? Brushes.RoyalBlue : Brushes.DimGray,
                    StrokeThickness = series.IsSelected ? 2 : 1
                };
                foreach (var p in series.Points)
                    line.Points.Add(transform(p));
                _canvas.Children.Add(line);

                if (series.SelectedPoint != null)
                {
                    var marker = transform(series.SelectedPoint);
                    var dot = new Ellipse { Width = 7, Height = 7, Fill = Brushes.Red };
                    // Shifting by half the 7-pixel size centers the dot on the point.
                    Canvas.SetLeft(dot, marker.X - 3.5);
                    Canvas.SetTop(dot, marker.Y - 3.5);
                    _canvas.Children.Add(dot);
                }
            }
        }

        private void OnPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }
}
