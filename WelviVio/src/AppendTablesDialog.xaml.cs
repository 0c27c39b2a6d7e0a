using System.Windows;
using System.Windows.Controls;
using EasyLoaderCore;

namespace WelviVio
{
    /// <summary>
    /// Asks whether the selected tables should all go into one server table. Yes returns true with
    /// BaseServerTableName and BaseOperation, No returns false, Cancel (or closing) sets Canceled.
    /// </summary>
    public partial class AppendTablesDialog : Window
    {
        public AppendTablesDialog()
        {
            InitializeComponent();
        }

        public Operation BaseOperation { get; set; }

        public string BaseServerTableName { get; set; }

        /// <summary>False when the server table name is already known and only the operation is asked.</summary>
        public bool ShowServerTableName { get; set; } = true;

        public bool Canceled { get; private set; } = true;

        private void AppendTablesDialog_Loaded(object sender, RoutedEventArgs e)
        {
            ServerTableNamePanel.Visibility = ShowServerTableName ? Visibility.Visible : Visibility.Collapsed;
            ServerTableNameText.Text = BaseServerTableName ?? string.Empty;
            OperationCombo.SelectedItem = BaseOperation;
            EnableButtons();
        }

        private void EnableButtons()
        {
            ButtonYes.IsEnabled = !string.IsNullOrWhiteSpace(ServerTableNameText.Text);
        }

        private void ServerTableNameText_TextChanged(object sender, TextChangedEventArgs e)
        {
            EnableButtons();
        }

        private void ButtonYes_Click(object sender, RoutedEventArgs e)
        {
            BaseServerTableName = ServerTableNameText.Text.Trim();
            if (OperationCombo.SelectedItem is Operation operation)
                BaseOperation = operation;
            Canceled = false;
            DialogResult = true;
        }

        private void ButtonNo_Click(object sender, RoutedEventArgs e)
        {
            Canceled = false;
            DialogResult = false;
        }

        private void ButtonCancel_Click(object sender, RoutedEventArgs e)
        {
            Canceled = true;
        }
    }
}
