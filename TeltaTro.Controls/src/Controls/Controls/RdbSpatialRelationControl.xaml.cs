/*
 * Backs a user control where the user picks a spatial relation, and for distance relations also a
 * distance, units and distance method, for a spatial join. Each property raises PropertyChanged so
 * the XAML bindings stay in step, and the relation combo box's selection handler switches distance
 * entry on only for the within-distance relations. Static fields carry the last choices across
 * instances: a caller calls SaveControlSettings on the control being closed and
 * RestoreControlSettings on a new one to bring those choices back. InputValid combines relation,
 * units and distance checks into one flag for the caller.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using TeltaTro.Controls.Properties;
using TeltaTro.Controls.ViewModels;

namespace TeltaTro.Controls.Controls
{
    /// <summary>
    /// Central control for accepting input to Spatial Joins
    /// </summary>
    internal partial class RdbSpatialRelationControl : UserControl, INotifyPropertyChanged
    {
        internal enum DistanceMethodType
        {
            Spherical,
            Cartesian
        }

        /// <summary>
        /// These static fields are shared by every instance, so settings saved from one control are
        /// visible to the next one restored.
        /// </summary>
        private static RdbSpatialJoinHelper.SpatialRelation _prevSpatialRelation;
        private static string _prevDistanceUnits;
        private static double? _prevDistance = null;
        private static DistanceMethodType _prevDistanceMethod;

        #region properties

        public RdbSpatialRelationControl()
        {
            // Each constructor call rebuilds this static list, replacing the one any earlier
            // instance bound to.
            SpatialOperators = new List<RdbSpatialRelationItem>
            {
                new RdbSpatialRelationItem(RdbSpatialJoinHelper.SpatialRelation.Contains,
                    Properties.Resources.SpatialRelation_UIForContains),
                new RdbSpatialRelationItem(RdbSpatialJoinHelper.SpatialRelation.Intersects,
                    Properties.Resources.SpatialRelation_UIForIntersects),
                new RdbSpatialRelationItem(RdbSpatialJoinHelper.SpatialRelation.Within,
                    Properties.Resources.SpatialRelation_UIForWithin),
                new RdbSpatialRelationItem(RdbSpatialJoinHelper.SpatialRelation.WithinDistance,
                    Properties.Resources.SpatialRelation_UIForWithinDistance),
                new RdbSpatialRelationItem(RdbSpatialJoinHelper.SpatialRelation.ContainsEntire,
                    Properties.Resources.SpatialRelation_UIForContainsEntire),
                new RdbSpatialRelationItem(RdbSpatialJoinHelper.SpatialRelation.EntirelyWithin,
                    Properties.Resources.SpatialRelation_UIForEntirelyWithin),

                new RdbSpatialRelationItem(RdbSpatialJoinHelper.SpatialRelation.NotContains,
                    Properties.Resources.SpatialRelation_UIForNotContains),
                new RdbSpatialRelationItem(RdbSpatialJoinHelper.SpatialRelation.NotIntersects,
                    Properties.Resources.SpatialRelation_UIForNotIntersects),
                new RdbSpatialRelationItem(RdbSpatialJoinHelper.SpatialRelation.NotWithin,
                    Properties.Resources.SpatialRelation_UIForNotWithin),
                new RdbSpatialRelationItem(RdbSpatialJoinHelper.SpatialRelation.NotContainsEntire,
                    Properties.Resources.SpatialRelation_UIForNotContainsEntire),
                new RdbSpatialRelationItem(RdbSpatialJoinHelper.SpatialRelation.NotEntirelyWithin,
                    Properties.Resources.SpatialRelation_UIForNotEntirelyWithin)
            };

            Units = new List<string>
            {
                "in",
                "ft",
                "yd",
                "mi",
                "mm",
                "cm",
                "m",
                "km"
            };

            // The lists are built before InitializeComponent so the XAML bindings find them
            // already populated.
            InitializeComponent();
        }

        public static List<RdbSpatialRelationItem> SpatialOperators { get; set; }

        public List<string> Units { get; set; }

        private double? _distance;

        public double? Distance
        {
            get
            {
                return _distance;
            }
            set
            {
                _distance = value;
                OnPropertyChanged(nameof(Distance));
            }
        }

        private DistanceMethodType _distanceMethod;
        public DistanceMethodType DistanceMethod
        {
            get
            {
                return _distanceMethod;
            }
            set
            {
                _distanceMethod = value;
                OnPropertyChanged(nameof(DistanceMethod));
            }
        }

        private RdbSpatialJoinHelper.SpatialRelation _selectedRelation;

        public RdbSpatialJoinHelper.SpatialRelation SelectedRelation
        {
            get { return _selectedRelation; }
            set
            {
                _selectedRelation = value;
                OnPropertyChanged(nameof(SelectedRelation));
            }
        }

        private bool _distanceEnabled;

        public bool DistanceEnabled
        {
            get { return _distanceEnabled; }
            set
            {
                _distanceEnabled = value;
                OnPropertyChanged(nameof(DistanceEnabled));
                // UnitsEnabled is derived from this property, so its change is raised here as
                // well.
                OnPropertyChanged(nameof(UnitsEnabled));
            }
        }

        private string _units;

        public string SelectedUnits
        {
            get { return _units; }
            set
            {
                _units = value;
                OnPropertyChanged(nameof(SelectedUnits));
            }
        }

        public bool UnitsEnabled
        {
            // Units can be chosen only when distance entry is on and IsGeography is set.
            get { return DistanceEnabled && IsGeography; }
        }

        private bool _isGeography;

        public bool IsGeography
        {
            get { return _isGeography; }
            set
            {
                // Returns early on an unchanged value so no redundant notifications are raised.
                if (value == _isGeography)
                {
                    return;
                }

                _isGeography = value;
                OnPropertyChanged(nameof(IsGeography));
                OnPropertyChanged(nameof(UnitsEnabled));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion properties
        #region Event_Handlers
        private void ComboBoxSpatialOperators_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Resets first, so clearing the selection or selecting something that is not an
            // RdbSpatialRelationItem leaves distance entry disabled.
            DistanceEnabled = false;
            if (sender is ComboBox && e?.AddedItems.Count > 0)
            {
                if (e.AddedItems[0] is RdbSpatialRelationItem item)
                {
                    // Only WithinDistance and NotWithinDistance turn on distance entry; every
                    // other relation turns it off.
                    DistanceEnabled = item.Relation == RdbSpatialJoinHelper.SpatialRelation.WithinDistance ||
                                      item.Relation == RdbSpatialJoinHelper.SpatialRelation.NotWithinDistance;
                }
            }
        }

        private bool _textBoxDistanceError;
        /// <summary>
        /// Keeps a flag from the WPF validation errors on the distance text box so DistanceValid
        /// can read it without querying Validation itself.
        /// </summary>
        private void TextBoxDistance_OnError(object sender, ValidationErrorEventArgs e)
        {
            if (sender is TextBox textBox)
            {
                // Count = 0 no errors, count => 1 => has errors
                _textBoxDistanceError = Validation.GetErrors(textBox).Count > 0;
            }
        }

        #endregion Event_Handlers

        #region PublicMembers

        /// <summary>
        /// Reads the text box directly, so empty text or a pending validation error counts as
        /// invalid even if Distance still holds an earlier value.
        /// </summary>
        private bool DistanceValid => !string.IsNullOrEmpty(textBoxDistance.Text) && !_textBoxDistanceError;

        /// <summary>
        /// A relation of Default counts as none chosen; the distance is only checked while distance
        /// entry is enabled.
        /// </summary>
        public bool InputValid => (SelectedRelation != RdbSpatialJoinHelper.SpatialRelation.Default) &&
                                  (SelectedUnits != null) && (!DistanceEnabled || DistanceValid);

        /// <summary>
        /// Copies the current choices into the static fields for RestoreControlSettings on a later
        /// instance.
        /// </summary>
        internal void SaveControlSettings()
        {
            _prevSpatialRelation = SelectedRelation;
            _prevDistanceUnits = (string) SelectedUnits.Clone();
            _prevDistance = Distance;
            _prevDistanceMethod = DistanceMethod;
        }

        /// <summary>
        /// Saved units take priority over strDistanceUnits, which is used only when no units have
        /// been saved yet.
        /// </summary>
        internal void RestoreControlSettings(string strDistanceUnits)
        {
            if (_prevDistanceUnits != null)
            {
                SelectedUnits = _prevDistanceUnits;
            }
            else
            {
                SelectedUnits = strDistanceUnits;
            }

            // Relation and distance are applied only when something was saved, so the control
            // keeps its own values otherwise.
            if (_prevSpatialRelation != RdbSpatialJoinHelper.SpatialRelation.Default)
            {
                SelectedRelation = _prevSpatialRelation;
            }

            if (_prevDistance != null)
            {
                Distance = _prevDistance;
            }

            // The method is always applied; before any save it is the enum's default, Spherical.
            DistanceMethod = _prevDistanceMethod;
        }

        #endregion PublicMembers
    }

    /// <summary>
    /// Pairs a spatial relation with its display name for the operator combo box.
    /// </summary>
    internal class RdbSpatialRelationItem
    {
        public RdbSpatialRelationItem(RdbSpatialJoinHelper.SpatialRelation relation, string name)
        {
            Relation = relation;
            Name = name;
        }


        public RdbSpatialJoinHelper.SpatialRelation Relation
        {
            get;
        }

        public string Name { get; }
    }
}
