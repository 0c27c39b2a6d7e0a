/*
 * The options panel of the profile chart. Setting Options copies the view model's marker flag and
 * two offsets into the controls. OK writes the edited values straight back into that same object
 * and then raises ClosePanel with ApplyOptions true. Cancel raises ClosePanel without touching the
 * object. The offset rows are shown only when DisplayLineOfSightOptions is set, and this is
 * checked on every render.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using TeltaTro.RasterEngine.UI.ViewModels;

namespace TeltaTro.RasterEngine.UI.Controls
{
    /// <summary>
    /// Options panel of the profile chart. It edits a copy of the options; ClosePanel tells
    /// whether to apply them.
    /// </summary>
    public partial class CrossSectionOptions : UserControl
    {
        private CrossSectionOptionsVm _options;

        public CrossSectionOptions()
        {
            InitializeComponent();
        }

        public event EventHandler<ApplyOptionsEventArgs> ClosePanel;

        public CrossSectionOptionsVm Options
        {
            get { return _options; }
            set
            {
                // A null value is stored but leaves the controls showing whatever they held
                // before.
                _options = value;
                if (value == null)
                    return;
                ShowMarkerCheckBox.IsChecked = value.ShowMarkerOnMap.IsShown;
                // The current culture is used both here and when parsing in OK_OnClick. In a
                // comma-decimal culture, 1.5 shows as "1,5" and parses back to 1.5.
                SourceOffsetText.Text = value.SourceOffSet.ToString(CultureInfo.CurrentCulture);
                DestinationOffsetText.Text = value.DestinationOffSet.ToString(CultureInfo.CurrentCulture);
            }
        }

        protected override void OnRender(System.Windows.Media.DrawingContext drawingContext)
        {
            // Visibility is decided at render time rather than in the setter, so it follows the
            // flag's value whenever the control is drawn.
            var visibility = _options != null && _options.DisplayLineOfSightOptions ? Visibility.Visible : Visibility.Collapsed;
            SourceOffsetRow.Visibility = visibility;
            DestinationOffsetRow.Visibility = visibility;
            base.OnRender(drawingContext);
        }

        private void OK_OnClick(object sender, RoutedEventArgs e)
        {
            if (_options != null)
            {
                double value;
                _options.ShowMarkerOnMap.IsShown = ShowMarkerCheckBox.IsChecked == true;
                // Text that does not parse, such as "abc" or an empty box, leaves the previous
                // offset in place without any message. The marker flag is written regardless.
                if (double.TryParse(SourceOffsetText.Text, NumberStyles.Float, CultureInfo.CurrentCulture, out value))
                    _options.SourceOffSet = value;
                if (double.TryParse(DestinationOffsetText.Text, NumberStyles.Float, CultureInfo.CurrentCulture, out value))
                    _options.DestinationOffSet = value;
            }
            // This is raised even when no options were set, still with ApplyOptions true.
            ClosePanel?.Invoke(this, new ApplyOptionsEventArgs { ApplyOptions = true });
        }

        private void Cancel_OnClick(object sender, RoutedEventArgs e)
        {
            // ApplyOptions is not set here, unlike in OK_OnClick.
            ClosePanel?.Invoke(this, new ApplyOptionsEventArgs());
        }
    }
}
