/*
 * A WPF user control for choosing a spatial relation, plus a distance, unit and distance method
 * for the within-distance relation, all exposed as notifying properties for bindings. Picking an
 * operator in the combo box sets DistanceEnabled to true only for WithinDistance. InputValid
 * combines the relation, the units and the distance text box's validation state.
 * SaveControlSettings copies the current choices into static fields, and RestoreControlSettings
 * writes them back into a later instance, so choices carry over between instances for the life of
 * the process.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Runtime.CompilerServices;
using TeltaTro.Controls.ViewModels;

namespace TeltaTro.Controls.Controls
{
    /// <summary>
    /// Interaction logic for SpatialRelationControl.xaml
    /// </summary>
    internal partial class SpatialRelationControl : UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// These static fields let values saved by one instance be seen by every later instance.
        /// Undefined and null here mean that nothing has been saved yet.
        /// </summary>
        private static TeltaTro.Controls.ViewModels.SpatialJoinHelper.SpatialRelation _prevSpatialRelation = SpatialJoinHelper.SpatialRelation.Undefined;
        private static string _prevDistanceUnits = null;
        private static double? _prevDistance = null;
        /// <summary>
        /// Spherical is the method that RestoreControlSettings writes back when no save has
        /// happened.
        /// </summary>
        private static DistanceMethodType _prevDistanceMethod = DistanceMethodType.Spherical;

        private double? _distance;
        private DistanceMethodType _distanceMethod;
        private TeltaTro.Controls.ViewModels.SpatialJoinHelper.SpatialRelation _selectedRelation;
        private bool _distanceEnabled;
        private string _units;
        /// <summary>
        /// Set from the distance text box's validation errors and read by DistanceValid.
        /// </summary>
        private bool _textBoxDistanceError;

        public SpatialRelationControl()
        {
            // Each entry pairs a relation with its localized label. WithinDistance is the only
            // entry for which the selection handler enables the distance inputs.
            SpatialOperators = new List<SpatialRelationItem>
            {
                new SpatialRelationItem(SpatialJoinHelper.SpatialRelation.Contains, Properties.Resources.SpatialRelation_UIForContains),
                new SpatialRelationItem(SpatialJoinHelper.SpatialRelation.ContainsEntire, Properties.Resources.SpatialRelation_UIForContainsEntire),
                new SpatialRelationItem(SpatialJoinHelper.SpatialRelation.Intersects, Properties.Resources.SpatialRelation_UIForIntersects),
                new SpatialRelationItem(SpatialJoinHelper.SpatialRelation.Within, Properties.Resources.SpatialRelation_UIForWithin),
                new SpatialRelationItem(SpatialJoinHelper.SpatialRelation.EntirelyWithin, Properties.Resources.SpatialRelation_UIForEntirelyWithin),
                new SpatialRelationItem(SpatialJoinHelper.SpatialRelation.WithinDistance, Properties.Resources.SpatialRelation_UIForWithinDistance)
            };

            // Unit abbreviations offered for the distance. RestoreControlSettings assigns the
            // caller's string without checking it against this list.
            Units = new List<string>
            {
                "in", "ft", "yd", "mi", "mm", "cm", "m", "km"
            };

            InitializeComponent();
        }


        /// <summary>
        /// This list is static while Units belongs to each instance, so every instance reads one
        /// shared operator list, which each constructor call reassigns.
        /// </summary>
        public static List<SpatialRelationItem> SpatialOperators { get; set; }

        public List<string> Units { get; set; }

        /// <summary>
        /// This setter, like those below, raises PropertyChanged even when the new value equals the
        /// old one.
        /// </summary>
        public double? Distance
        {
            get => _distance;
            set
            {
                _distance = value;
                OnPropertyChanged();
            }
        }

        public DistanceMethodType DistanceMethod
        {
            get => _distanceMethod;
            set
            {
                _distanceMethod = value;
                OnPropertyChanged();
            }
        }

        public SpatialJoinHelper.SpatialRelation SelectedRelation
        {
            get => _selectedRelation;
            set
            {
                _selectedRelation = value;
                OnPropertyChanged();
            }
        }

        public bool DistanceEnabled
        {
            get => _distanceEnabled;
            set
            {
                _distanceEnabled = value;
                OnPropertyChanged();
            }
        }

        public string SelectedUnits
        {
            get => _units;
            set
            {
                _units = value;
                OnPropertyChanged();
            }
        }

        #region Property Changed Event

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName]string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion

        private void ComboBoxSpatialOperators_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Reset first, so a cleared selection or an added item that is not a
            // SpatialRelationItem leaves the distance inputs disabled.
            DistanceEnabled = false;
            if ((sender is ComboBox) && (e?.AddedItems.Count > 0))
            {
                if (e.AddedItems[0] is SpatialRelationItem item)
                {
                    DistanceEnabled = item.Relation == SpatialJoinHelper.SpatialRelation.WithinDistance;
                }
            }
        }

        private void TextBoxDistance_OnError(object sender, ValidationErrorEventArgs e)
        {
            if (sender is TextBox tb)
            {
                // Recomputed on every error event, whether an error was added or removed, so the
                // flag clears once the text box's last error is gone.
                _textBoxDistanceError = Validation.GetErrors(tb).Count > 0;
            }
        }

        /// <summary>
        /// Empty text counts as invalid even when there is no validation error.
        /// </summary>
        private bool DistanceValid => !string.IsNullOrEmpty(textBoxDistance.Text) && !_textBoxDistanceError;

        /// <summary>
        /// The distance is checked only when enabled. For example, Intersects with units "km" is
        /// valid even when the distance box is empty. WithinDistance with "km" also needs non-empty
        /// distance text with no validation errors.
        /// </summary>
        public bool InputValid => SelectedRelation != SpatialJoinHelper.SpatialRelation.Undefined && SelectedUnits != null && (!DistanceEnabled || DistanceValid);

        internal void SaveControlSettings()
        {
            _prevSpatialRelation = SelectedRelation;
            // Clone is called on SelectedUnits without a null check, so this line throws when no
            // unit is selected; on a string, Clone returns the same instance.
            _prevDistanceUnits = (string)SelectedUnits.Clone();
            _prevDistance = Distance;
            _prevDistanceMethod = DistanceMethod;
        }

        internal void RestoreControlSettings(string strDistanceUnits)
        {
            // The caller's unit applies only when no units were saved earlier.
            SelectedUnits = _prevDistanceUnits ?? strDistanceUnits;
            // Relation and distance keep their current values when nothing was saved, but the
            // distance method is always written back.
            if (_prevSpatialRelation != SpatialJoinHelper.SpatialRelation.Undefined)
            {
                SelectedRelation = _prevSpatialRelation;
            }
            if (_prevDistance != null)
            {
                Distance = _prevDistance;
            }
            DistanceMethod = _prevDistanceMethod;
        }

        internal enum DistanceMethodType
        {
            Spherical,
            Cartesian
        }
    }

    /// <summary>
    /// An immutable pair of a relation and its display text. These are the items that the selection
    /// handler inspects.
    /// </summary>
    internal class SpatialRelationItem
    {
        public SpatialRelationItem(SpatialJoinHelper.SpatialRelation relation, string name)
        {
            Relation = relation;
            Name = name;
        }

        public SpatialJoinHelper.SpatialRelation Relation { get; }

        public string Name { get; }
    }
}
