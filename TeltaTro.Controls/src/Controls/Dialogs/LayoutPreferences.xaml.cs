/*
 * Modal dialog for the single-click deactivation layout preference. The constructor copies the
 * stored setting into a bindable property and makes the dialog its own data context, so the check
 * box edits only that copy until submit writes it back to the shared layout preferences and
 * notifies the application. The help command is static and shared by every instance.
 */
using TeltaTro.MelsaNex.Controls;
using TeltaTro.MelsaNex.Preferences;
using TeltaTro.MelsaNex.Base;
using System.Windows;
using System.Windows.Input;
using TeltaTro.Application;
using TeltaTro.Constants;
using TeltaTro.Commands;

namespace TeltaTro.Controls.Dialogs
{
    /// <summary>
    /// Interaction logic for LayoutPreferences.xaml
    /// </summary>
    public partial class LayoutPreferences : WpfModalDialog
    {
        private readonly LayoutWindowPrefs _layoutPrefs = ProPrefs.LayoutWindow;
        public LayoutPreferences()
        {
            InitializeComponent();

            // Edits stay in this property, so closing without submit leaves the stored preference
            // unchanged.
            EnableSingleClickDeactivation = _layoutPrefs.EnableSingleClickDeactivation;

            DataContext = this;
        }
        public static int DialogHelpId => ConstantsC.WindowListPrefDialogHelpId();

        public bool EnableSingleClickDeactivation { get; set; }
        public static ICommand ExecuteHelp { get; private set; }

        static LayoutPreferences()
        {
            // Command executed when dialog's help link clicked.
            ExecuteHelp = new RelayCommand(o =>
            {
                HelpCommands.ContextHelp.Execute(DialogHelpId, showHelp: true);
            });
        }

        #region Private methods

        private void LayoutPreferences_OnLoaded(object sender, RoutedEventArgs e)
        {
            Keyboard.Focus(ShowDeactivationCheckBox);
        }

        private void buttonSubmit_Click(object sender, RoutedEventArgs e)
        {
            _layoutPrefs.EnableSingleClickDeactivation = EnableSingleClickDeactivation;
            DialogResult = true;
            Close();
            // This runs after the value is written back, so anything reacting to the notification
            // reads the new setting.
            MICore.Instance.MIApplication.NotifyPreferencesChanged();
        }

        #endregion
    }

}
