/*
 * Edits a copy of a bar view model's height, width and at-value. The constructor snapshots them,
 * callers change the copies, IsChanged compares them with the originals, and Update writes them
 * back.
 */
using TeltaTro.MelsaNex.Base;

namespace TeltaTro.Controls
{
    public class ThemeBarEditDimensionViewModel : ViewModelBase
    {
        private readonly BarRibbonBarViewModel _viewModel;

        public double Height { get; set; }
        public double Width { get; set; }
        public double AtValue { get; set; }
        public OnScreenUnit CurrentUnit { get; set; }

        public ThemeBarEditDimensionViewModel(BarRibbonBarViewModel viewModel)
        {
            _viewModel = viewModel;
            Height = _viewModel.Height;
            Width = _viewModel.Width;
            AtValue = _viewModel.AtValue;
            CurrentUnit = _viewModel.CurrentUnit;
        }

        public void Update()
        {
            // The three writes are bracketed by IsValueChanging on the bar view model; CurrentUnit
            // is copied in but never written back.
            _viewModel.IsValueChanging = true;
            _viewModel.Height = Height;
            _viewModel.Width = Width;
            _viewModel.AtValue = AtValue;
            _viewModel.IsValueChanging = false;
        }

        public bool IsChanged()
        {
            // Compares with DoublesEqual rather than ==, returning true when any of the three
            // values differs; CurrentUnit is not compared.
            return !WpfHelper.DoublesEqual(_viewModel.Height, Height) || !WpfHelper.DoublesEqual(_viewModel.Width, Width) || !WpfHelper.DoublesEqual(_viewModel.AtValue, AtValue);
        }
    }
}
