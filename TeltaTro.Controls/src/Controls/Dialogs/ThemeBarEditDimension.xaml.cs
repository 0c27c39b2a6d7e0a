/*
 * Dialog that edits a bar theme's height, width and at-size values through a wrapper view model
 * built from the bar view model. The wrapper is the data context, so the text boxes change it
 * rather than the bar view model. After InitializeComponent, each box's default rules are
 * replaced: height and width get min–max limits from the bar view model, and at-size gets a
 * positive-number rule. All three are then pushed to source once to check the starting values. OK
 * writes back only when the wrapper reports a change; both buttons drop the wrapper and close.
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
    /// Interaction logic for ThemeBarEditDimension.xaml
    /// </summary>
    public partial class ThemeBarEditDimension
    {
        private ThemeBarEditDimensionViewModel _viewModel;

        public ThemeBarEditDimension(BarRibbonBarViewModel viewModel)
        {
            // This stays false unless OK finds a change, so a caller can tell whether anything was
            // written back.
            ValuesModified = false;
            _viewModel = new ThemeBarEditDimensionViewModel(viewModel);
            DataContext = _viewModel;
            InitializeComponent();

            //Ensure constraints are set
            if (HeightTextBox == null || WidthTextBox == null || AtSizeTextBox == null)
            {
                return;
            }

            // Clear out default rules and set new rules
            var binding = BindingOperations.GetBinding(HeightTextBox, TextBox.TextProperty);
            if (binding != null)
            {
                binding.ValidationRules.Clear();
                var rule = new MinMaxRule { Min = viewModel.MinHeight, Max = viewModel.MaxHeight };
                binding.ValidationRules.Add(rule);
            }

            var widthBinding = BindingOperations.GetBinding(WidthTextBox, TextBox.TextProperty);
            if (widthBinding != null)
            {
                widthBinding.ValidationRules.Clear();
                var rule = new MinMaxRule { Min = viewModel.MinWidth, Max = viewModel.MaxWidth };
                widthBinding.ValidationRules.Add(rule);
            }

            var atSizeBinding = BindingOperations.GetBinding(AtSizeTextBox, TextBox.TextProperty);
            if (atSizeBinding != null)
            {
                atSizeBinding.ValidationRules.Clear();
                var rule = new PositiveNumberRule();
                atSizeBinding.ValidationRules.Add(rule);
            }

            // This runs only after all three rules are in place, so each box's starting value is
            // checked against its new rule.
            var bind = HeightTextBox.GetBindingExpression(TextBox.TextProperty);
            bind?.UpdateSource();
            bind = WidthTextBox.GetBindingExpression(TextBox.TextProperty);
            bind?.UpdateSource();
            bind = AtSizeTextBox.GetBindingExpression(TextBox.TextProperty);
            bind?.UpdateSource();
        }

        private void CancelButton_OnClick(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            _viewModel = null;
            Close();
        }

        public bool ValuesModified { get; private set; }

        private void OkButton_OnClick(object sender, RoutedEventArgs e)
        {
            // IsChanged guards Update, so an OK with no edits leaves the bar view model untouched
            // and ValuesModified false.
            if(_viewModel.IsChanged())
            {
                ValuesModified = true;
                _viewModel.Update();
            }
            
            DialogResult = true;
            _viewModel = null;
            Close();
        }
    }
}
