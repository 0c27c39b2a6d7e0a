/*
 * Code-behind for a user-information panel that passes most of its work to a
 * CommerceCloudUserInformationViewModel held in DataContext. UpdateUi and the
 * LiApiCredentialsChanged event go to that view model only when DataContext is of that type;
 * otherwise they do nothing. Button handlers run the sign-up, login or manage-account actions and
 * then refresh the view model, and hyperlinks open in an external process.
 */
namespace TeltaTro.Controls.Controls
{
    using TeltaTro.Commands;
    using TeltaTro.MelsaNex.RensaVio;
    using System;
    using System.Diagnostics;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Navigation;
    using Types;
    using GartaTix.Controls.ViewModels;

    public partial class CommerceCloudUserInformationControl
    {
        #region PublicConstructors
        public CommerceCloudUserInformationControl()
        {
            InitializeComponent();
        }
        #endregion

        #region PublicMethods
        public void UpdateUi()
        {
            (DataContext as CommerceCloudUserInformationViewModel)?.UpdateUi();
        }
        #endregion

        #region PublicEvents
        /// <summary>
        /// Handlers attach to the view model that is in DataContext when they are added. A handler
        /// added while DataContext is some other object is dropped, and removing one only works
        /// while the same view model is still in DataContext.
        /// </summary>
        public event EventHandler<LiApiCredentialsEventArgs> LiApiCredentialsChanged
        {
            add
            {
                if (DataContext is CommerceCloudUserInformationViewModel viewModel)
                    viewModel.LiApiCredentialsChanged += value;

            } remove
            {
                if (DataContext is CommerceCloudUserInformationViewModel viewModel)
                    viewModel.LiApiCredentialsChanged -= value;
            }
        }

        /// <summary>
        /// Starts a process on the link's absolute URI and marks the event handled so the hyperlink
        /// does no navigation of its own.
        /// </summary>
        private void Hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            System.Diagnostics.Process.Start(new ProcessStartInfo(e.Uri.AbsoluteUri));
            e.Handled = true;
        }
        #endregion

        /// <summary>
        /// Serves both dialog buttons: the sign-up dialog opens only when the sender is
        /// LiApiSignUpButton, and any other sender opens the login dialog. Afterwards the view
        /// model behind LiApiStackPanel is refreshed so the panel shows the result.
        /// </summary>
        private void OpenLiApiDialog_Click(object sender, RoutedEventArgs e)
        {
            if (sender == LiApiSignUpButton)
            {
                WebServicesCommands.OpenSignUpDialog.Execute(this);
            }
            else {
                WebServicesCommands.OpenLoginDialog.Execute(this);
            }
            (LiApiStackPanel.DataContext as CommerceCloudUserInformationViewModel)?.UpdateUi();
        }

        private void UpgradeAccountButton_Click(object sender, RoutedEventArgs e)
        {
            CommerceCloudUserInfo.ManageAccount();
            e.Handled = true;
        }
    }
}
