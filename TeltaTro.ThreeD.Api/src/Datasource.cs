/*
 * Column and Datasource describe one data table: its column schema, its tab, data and cached data
 * file paths, its bounds, its center and the zoom level and miles that show all of it. The three
 * path properties store the raw assigned text and return it through PathUtil.ConvertToLocalPath on
 * every read. They raise PropertyChanged only when the stored raw text changes, as Bounds does.
 * Every other property is a plain auto-property that notifies nobody.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace TeltaTro.ThreeD.Api
{
    public class Column : TeltaTro.Types.CrossAppDomainObject
    {
        public short DecimalPlaces { get; set; }
        public bool Editable { get; set; }
        public bool Indexed { get; set; }
        public string Name { get; set; }
        public short Num { get; set; }
        public string Type { get; set; }
        public int Width { get; set; }
    }

    public class Datasource : TeltaTro.Types.CrossAppDomainObject, INotifyPropertyChanged
    {
        private Bounds _bounds;
        private string _tabFilePath = "";
        private string _datafilePath = "";
        private string _cacheDataFilePath = "";

        public string Type { get; set; }
        public string UniqueId { get; set; }
        public string TableAlias { get; set; }
        public string DataFormat { get; set; }

        public string TabFilePath
        {
            get => PathUtil.ConvertToLocalPath(_tabFilePath);
            set
            {
                // The check compares against the raw stored value, not the converted one the
                // getter returns. Assigning back what was read may therefore still count as a
                // change and raise PropertyChanged.
                if (value == _tabFilePath) return;
                _tabFilePath = value;
                OnPropertyChanged();
            }
        }

        public string DataFilePath
        {
            get => PathUtil.ConvertToLocalPath(_datafilePath);
            set
            {
                if (value == _datafilePath) return;
                _datafilePath = value;
                OnPropertyChanged();
            }
        }

        public string CachedDataFilePath
        {
            get => PathUtil.ConvertToLocalPath(_cacheDataFilePath);
            set
            {
                if (value == _cacheDataFilePath) return;
                _cacheDataFilePath = value;
                OnPropertyChanged();
            }
        }

        public string DominantObjectType { get; set; }

        public bool Is3D { get; set; }

        public Bounds Bounds
        {
            get => _bounds;
            set
            {
                // This is the static object.Equals, so a null on either side is handled and
                // Bounds' own equality decides whether a new instance counts as a change.
                if (Equals(value, _bounds)) return;
                _bounds = value;
                OnPropertyChanged();
            }
        }

        public List<Column> Columns { get; set; } = new List<Column>();
        public double CenterX { get; set; }

        public double CenterY { get; set; }

        public double EntireZoomLevel { get; set; }
        public double EntireZoomMiles { get; set; }

        public string Attribution { get; set; }

        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
