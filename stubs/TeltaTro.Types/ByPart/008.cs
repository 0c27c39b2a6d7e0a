// Stand-in for the host's TeltaTro.Types object model: the rows of an open table (Feature, in the engine's
// TeltaTro.Data namespace as the geocoding add-in names it) and the row access that add-in (008) uses:
// read the rows (all or the selected ones), write values back or add rows, and commit or revert those edits.
// The stand-in keeps the rows in memory; an edit stays pending until Commit (Revert restores the saved rows).
using System;
using System.Collections.Generic;
using System.Linq;
using TeltaTro.Data;

namespace TeltaTro.Data
{
    /// <summary>One row of a table: its values by column name (names compared without case).</summary>
    public partial class Feature
    {
        private readonly Dictionary<string, object> _values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        public Feature(int rowId, IDictionary<string, object> values)
        {
            RowId = rowId;
            if (values != null)
                foreach (var pair in values)
                    _values[pair.Key] = pair.Value;
        }

        /// <summary>1-based row number in its table (0 for a row not yet added).</summary>
        public int RowId { get; internal set; }

        public IEnumerable<string> ColumnNames => _values.Keys;

        /// <summary>The value in the column; reading a column the row does not have throws.</summary>
        public object this[string columnName]
        {
            get
            {
                object value;
                if (columnName == null || !_values.TryGetValue(columnName, out value))
                    throw new ArgumentException("No column named " + columnName, nameof(columnName));
                return value;
            }
            set { _values[columnName] = value; }
        }

        internal Feature Copy() => new Feature(RowId, _values);
    }
}

namespace TeltaTro.Types.Data
{
    public partial interface ITable
    {
        /// <summary>The rows of the table, or only the selected rows; each is a copy to edit and hand to UpdateFeature.</summary>
        IList<Feature> GetFeatures(bool selectedOnly);

        /// <summary>Writes the row's values back into the row with the same RowId (a pending edit).</summary>
        void UpdateFeature(Feature feature);

        /// <summary>Appends the row (a pending edit) and gives it its RowId.</summary>
        void InsertFeature(Feature feature);

        /// <summary>True while the table has edits not yet committed.</summary>
        bool IsEdited { get; }

        /// <summary>Saves the pending edits.</summary>
        void Commit();

        /// <summary>Drops the pending edits.</summary>
        void Revert();
    }

    public partial class Table
    {
        private List<Feature> _rows = new List<Feature>();
        private List<Feature> _savedRows = new List<Feature>();
        private readonly HashSet<int> _selectedRowIds = new HashSet<int>();
        private readonly object _rowLock = new object();

        /// <summary>Adds a saved row, as the engine reads it from the file (columns not yet in Columns are added as Char).</summary>
        public Feature AddRow(IDictionary<string, object> values)
        {
            lock (_rowLock)
            {
                var feature = new Feature(_rows.Count + 1, values);
                AddMissingColumns(feature);
                _rows.Add(feature);
                _savedRows.Add(feature.Copy());
                Rows = _rows.Count;
                return feature.Copy();
            }
        }

        /// <summary>Records which rows are selected (1-based row ids).</summary>
        public void SelectRows(params int[] rowIds)
        {
            lock (_rowLock)
            {
                _selectedRowIds.Clear();
                foreach (var id in rowIds ?? new int[0])
                    _selectedRowIds.Add(id);
            }
        }

        public bool IsEdited { get; private set; }

        public IList<Feature> GetFeatures(bool selectedOnly)
        {
            lock (_rowLock)
                return _rows.Where(r => !selectedOnly || _selectedRowIds.Contains(r.RowId)).Select(r => r.Copy()).ToList();
        }

        public void UpdateFeature(Feature feature)
        {
            if (feature == null)
                throw new ArgumentNullException(nameof(feature));
            lock (_rowLock)
            {
                if (feature.RowId < 1 || feature.RowId > _rows.Count)
                    throw new ArgumentException("No row " + feature.RowId + " in table " + Alias, nameof(feature));
                if (IsReadOnly)
                    throw new InvalidOperationException("Table " + Alias + " is read-only");
                var row = _rows[feature.RowId - 1];
                foreach (var name in feature.ColumnNames)
                {
                    if (!Columns.Any(c => string.Equals(c.Name, name, StringComparison.OrdinalIgnoreCase)))
                        throw new ArgumentException("No column " + name + " in table " + Alias, nameof(feature));
                    row[name] = feature[name];
                }
                IsEdited = true;
            }
        }

        public void InsertFeature(Feature feature)
        {
            if (feature == null)
                throw new ArgumentNullException(nameof(feature));
            lock (_rowLock)
            {
                if (IsReadOnly)
                    throw new InvalidOperationException("Table " + Alias + " is read-only");
                feature.RowId = _rows.Count + 1;
                AddMissingColumns(feature);
                _rows.Add(feature.Copy());
                Rows = _rows.Count;
                IsEdited = true;
            }
        }

        public void Commit()
        {
            lock (_rowLock)
            {
                _savedRows = _rows.Select(r => r.Copy()).ToList();
                IsEdited = false;
            }
        }

        public void Revert()
        {
            lock (_rowLock)
            {
                _rows = _savedRows.Select(r => r.Copy()).ToList();
                Rows = _rows.Count;
                IsEdited = false;
            }
        }

        private void AddMissingColumns(Feature feature)
        {
            foreach (var name in feature.ColumnNames)
                if (!Columns.Any(c => string.Equals(c.Name, name, StringComparison.OrdinalIgnoreCase)))
                    Columns.Add(new Column(name, ColumnType.Char, 254) { Table = this, Num = (short)(Columns.Count + 1) });
        }
    }
}
