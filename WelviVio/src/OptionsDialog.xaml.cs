using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using EasyLoaderCore;
using AppResources = RalnoTec.Properties.Resources;

namespace WelviVio
{
    /// <summary>
    /// Edits the upload options of the UploadSettings it is given (MainWindow hands it a copy and
    /// takes the options back only on OK).
    /// </summary>
    public partial class OptionsDialog : Window
    {
        private readonly UploadSettings _uploadSettings;

        public OptionsDialog(UploadSettings uploadSettings)
        {
            _uploadSettings = uploadSettings;
            InitializeComponent();
            DataContext = _uploadSettings;
            SpatialObjectTypeCombo.ItemsSource = new List<ComboBoxSpatialObjectType>
            {
                new ComboBoxSpatialObjectType { ValueObjectEnum = ViewModelSpatialObjectType.SYSTEM_DEFAULT, ValueObjectString = AppResources.SQLServerSpatial_Geometry_Str },
                new ComboBoxSpatialObjectType { ValueObjectEnum = ViewModelSpatialObjectType.MICODE, ValueObjectString = AppResources.MICODEXY_Str },
                new ComboBoxSpatialObjectType { ValueObjectEnum = ViewModelSpatialObjectType.XY, ValueObjectString = AppResources.XY_Str },
            };
            SpatialObjectTypeCombo.SelectedValue =
                ViewModelSpatialObjectTypeExtensions.FromSpatialObjectType(_uploadSettings.SpatialObjectType);
        }

        /// <summary>
        /// OK is refused while a number field fails its range rule.
        /// </summary>
        private void ButtonOK_Click(object sender, RoutedEventArgs e)
        {
            if (Validation.GetHasError(CommitIntervalText) || Validation.GetHasError(TableUploadErrorThresholdText) ||
                Validation.GetHasError(InsertRowErrorThresholdText))
                return;
            if (SpatialObjectTypeCombo.SelectedValue is ViewModelSpatialObjectType type)
                _uploadSettings.SpatialObjectType = type.ToSpatialObjectType();
            DialogResult = true;
        }
    }
}
