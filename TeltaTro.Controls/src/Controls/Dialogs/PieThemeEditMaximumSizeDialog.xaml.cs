/*
 * Dialog that edits a pie theme's maximum size and the value shown at that size, working on a
 * private copy. The copy reads both values from the pie theme view model when built and serves as
 * the data context, so bindings change only the copy. OK pushes the values back to the view model
 * and drops the copy, while Cancel drops it untouched. After InitializeComponent, the size box's
 * binding gets a min–max rule built from the view model's limits and is validated at once.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using TeltaTro.Commands;
using TeltaTro.Constants;
using TeltaTro.Controls.ViewModels;
using TeltaTro.MelsaNex.Base;

namespace TeltaTro.Controls.Dialogs
{
    /// <summary>
    /// Dialog that allows the user to input the maximum size and maximum values shown
    /// </summary>
    public partial class PieThemeEditMaximumSizeDialog
    {
        private class EditMaximumSizeDialogViewModel
        {
            public double MaxSize { get; set; }

            public double ValueAtMaxSize { get; set; }

            public PieThemeModelViewModel PieAttributes { get; set; }

            /// <summary>
            /// Constructor that sets up the dialog box with current attributes
            /// </summary>
            /// <param name="pieAttributes">Current layer attributes</param>
            public EditMaximumSizeDialogViewModel(PieThemeModelViewModel pieAttributes)
            {
                MaxSize = pieAttributes.MaxSize;
                ValueAtMaxSize = pieAttributes.ValueAtMaxSize;
                PieAttributes = pieAttributes;
            }

            public void UpdateValues()
            {
                PieAttributes.MaxSize = MaxSize;
                PieAttributes.ValueAtMaxSize = ValueAtMaxSize;
                // This releases the view model after writing back, so the copy keeps no link to
                // it.
                PieAttributes = null;
            }
        }

        private EditMaximumSizeDialogViewModel _copy;
        /// <summary>
        /// Constructor
        /// </summary>
        public PieThemeEditMaximumSizeDialog(PieThemeModelViewModel viewModel)
        {
            _copy = new EditMaximumSizeDialogViewModel(viewModel);
            // The data context is set before InitializeComponent so the XAML bindings resolve
            // against the copy from the start.
            DataContext = _copy;
            Background = SystemColors.ControlBrush;

            InitializeComponent();

            // Without the size box there is no binding to attach the range rule to, so validation
            // setup is skipped.
            if (TxtSize == null)
            {
                return;
            }

            // Clear out default rules and set new rules.
            var binding = BindingOperations.GetBinding(TxtSize, TextBox.TextProperty);
            if (binding != null)
            {
                binding.ValidationRules.Clear();
                var rule = new FloatMinMaxRule { FloatMinMaxRuleWrapper = new FloatMinMaxRuleWrapper { Min = viewModel.MaxSizeLowerLimit, Max = viewModel.MaxSizeUpperLimit } };
                binding.ValidationRules.Add(rule);
                var bind = TxtSize.GetBindingExpression(TextBox.TextProperty);
                // This pushes the current text through the new rule at once, so a starting size
                // outside the limits shows as invalid before the user types.
                bind?.UpdateSource();
            }
        }

        #region Private Methods

        private void btnClick_OK(object sender, RoutedEventArgs e)
        {
            DialogResult = true;

            if (_copy != null)
            {
                // The copy is written back only on OK, and clearing the field afterwards stops a
                // repeated click from writing twice.
                _copy.UpdateValues();
                _copy = null;
            }

            Close();
        }

        private void btnClick_Cancel(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            _copy = null;
            Close();
        }

        #endregion
    }
}
