/*
 * A WPF window that loads the raster user preferences from RasterConfig when it is constructed and
 * shows four of them. On OK, it writes the controls back into the same preferences object and
 * saves it. Labels are read from the resource strings after InitializeComponent, which must run
 * first because it creates the named controls. Only OkButton_Click saves anything. Help is passed
 * to the invoker supplied by the caller.
 */
using System;
using System.Windows;
using TeltaTro.RasterEngine.UI.Addin.Utililty;
using TeltaTro.RasterEngine.UI.Helpers;
using Strings = TeltaTro.RasterEngine.UI.Resources.Strings;

namespace TeltaTro.RasterEngine.UI.Controls.Preferences
{
    /// <summary>
    /// The raster preferences (opened from the backstage's options): the user's preferences are shown and, on OK,
    /// saved (RasterConfig).
    /// </summary>
    public partial class PreferencesDialog : Window
    {
        private readonly Action<HelpTopic> _helpInvoker;
        /// <summary>
        /// This object is kept from load to save, so any preference the dialog does not show is
        /// written back with the value it was loaded with.
        /// </summary>
        private readonly RasterUserPreferences _preferences;

        public PreferencesDialog(Action<HelpTopic> helpInvoker)
        {
            _helpInvoker = helpInvoker;
            InitializeComponent();
            Title = Strings.ResourceManager.GetString("PreferencesDialog_Title");
            BlockAccessCheckBox.Content = Strings.ResourceManager.GetString("Preference_EnableBlockAccess");
            SequentialModeCheckBox.Content = Strings.ResourceManager.GetString("Preference_TaskManagerSequentialMode");
            ShowColorNameCheckBox.Content = Strings.ResourceManager.GetString("DisplayPreferences_ColorTable");
            TemporaryDirectoryLabel.Text = Strings.ResourceManager.GetString("PreferencesDialog_FilePathsPreferences_TemporaryDirectory");
            OkButton.Content = Strings.ResourceManager.GetString("Button_Caption_Ok");

            _preferences = RasterConfig.GetUserPreferences();
            BlockAccessCheckBox.IsChecked = _preferences.Handler.BlockAccess;
            SequentialModeCheckBox.IsChecked = _preferences.TaskManagerSequentialMode;
            ShowColorNameCheckBox.IsChecked = _preferences.ShowColorName;
            TemporaryDirectoryTextBox.Text = _preferences.TemporaryDirectory;
        }

        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            // IsChecked is bool?, so == true turns both unchecked and indeterminate (null) into
            // false.
            _preferences.Handler.BlockAccess = BlockAccessCheckBox.IsChecked == true;
            _preferences.TaskManagerSequentialMode = SequentialModeCheckBox.IsChecked == true;
            _preferences.ShowColorName = ShowColorNameCheckBox.IsChecked == true;
            // The text is stored exactly as typed, with no trimming or path check here.
            _preferences.TemporaryDirectory = TemporaryDirectoryTextBox.Text;
            RasterConfig.SaveUserPreferences(_preferences);
            // Setting DialogResult closes a window opened with ShowDialog and makes that call
            // return true.
            DialogResult = true;
        }

        private void HelpButton_Click(object sender, RoutedEventArgs e)
        {
            // The null-conditional means a dialog built without an invoker ignores Help.
            _helpInvoker?.Invoke(HelpTopic.X20052_Preference_Main);
        }
    }
}
