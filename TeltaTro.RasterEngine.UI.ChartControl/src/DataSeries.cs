using System.Collections.ObjectModel;
using System.ComponentModel;

namespace TeltaTro.RasterEngine.UI.ChartControl
{
    /// <summary>
    /// One point of a series: X is the distance along the profile, Y the value, Data the
    /// caller's record for the point.
    /// </summary>
    public class DataPoint
    {
        public DataPoint()
        {
        }

        public DataPoint(double x, double y, object data)
        {
            X = x;
            Y = y;
            Data = data;
        }

        public double X { get; set; }

        public double Y { get; set; }

        public object Data { get; set; }
    }

    /// <summary>
    /// A named line of the chart. Selecting a series deselects no other by itself; the chart
    /// keeps one selected series.
    /// </summary>
    public class DataSeries : INotifyPropertyChanged
    {
        private bool _isSelected;
        private DataPoint _selectedPoint;
        private string _title;

        public DataSeries()
        {
            Points = new ObservableCollection<DataPoint>();
            IsVisible = true;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public string Title
        {
            get { return _title; }
            set
            {
                _title = value;
                OnPropertyChanged("Title");
            }
        }

        public ObservableCollection<DataPoint> Points { get; private set; }

        public bool IsVisible { get; set; }

        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                if (_isSelected == value)
                    return;
                _isSelected = value;
                OnPropertyChanged("IsSelected");
            }
        }

        public DataPoint SelectedPoint
        {
            get { return _selectedPoint; }
            set
            {
                _selectedPoint = value;
                OnPropertyChanged("SelectedPoint");
            }
        }

        public override string ToString()
        {
            return Title ?? string.Empty;
        }

        protected void OnPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }

    /// <summary>
    /// The empty series a chart shows when no profile is selected.
    /// </summary>
    public class NullDataSeries : DataSeries
    {
    }
}
