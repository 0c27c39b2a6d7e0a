/*
 * Lets the user edit a connection object that serves as the window's data context, test it, and
 * accept it. Loading clears a placeholder name and copies any stored password into the password
 * box, and edits to the name box keep the submit button's enabled state current. Testing runs the
 * connection attempt on a worker thread while a wait dialog and wait cursor show, then reports the
 * outcome on the UI thread. Submitting checks the trimmed name for emptiness and against the
 * reserved names before it writes the password to the connection and closes with a true dialog
 * result.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;

namespace WelviVio
{
    public partial class ConnectionDialog : Window
    {
        private readonly EasyLoaderCore.Connection _connection;

        /// <summary>
        /// Names the new name may not take; they are compared ordinally, so the match is
        /// case-sensitive.
        /// </summary>
        private readonly IEnumerable<string> _reservedNames;

        public ConnectionDialog(EasyLoaderCore.Connection connection,
            IEnumerable<string> reservedNames)
        {
            InitializeComponent();
            this.DataContext = connection;
            _connection = connection;
            _reservedNames = reservedNames;
        }

        private void ConnectionDialog_OnLoaded(object sender, RoutedEventArgs e)
        {
            string friendlyName = _connection.FriendlyName;
            // A connection that still carries the default new-connection name gets an empty name,
            // so the user types a real one and submit starts disabled.
            if (String.CompareOrdinal(friendlyName,
                        RalnoTec.Properties.Resources.Connection_NewConnectionFriendlyName) == 0)
            {
                _connection.FriendlyName = "";
            }

            // PasswordBox.Password cannot be data bound, so the stored password is copied in here
            // and copied back on submit.
            if (_connection.OraclePassword != null)
            {
                PasswordTextBox.Password = _connection.OraclePassword;
            }

            EnableButtons();

            NameTextBox.Focus();
            return;
        }

        private void buttonSubmit_Click(object sender, RoutedEventArgs e)
        {
            if (String.IsNullOrEmpty(NameTextBox.Text.Trim()))
            {
                MessageBox.Show(RalnoTec.Properties.Resources.ConnectionDialog_ValidName,
                    RalnoTec.Properties.Resources.Main_Title,
                    MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }

            // Names are compared after the typed text is trimmed, so "Prod " clashes with a
            // reserved "Prod". A clash shows the same message as an empty name.
            foreach (string reserved in _reservedNames)
            {
                if (String.CompareOrdinal(reserved, NameTextBox.Text.Trim()) == 0)
                {
                    MessageBox.Show(RalnoTec.Properties.Resources.ConnectionDialog_ValidName,
                    RalnoTec.Properties.Resources.Main_Title,
                    MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    return;
                }
            }

            _connection.OraclePassword = this.PasswordTextBox.Password;
            DialogResult = true;
            Close();
        }

        private void buttonConnect_Click(object sender, RoutedEventArgs e)
        {
            ToggleWait(true, RalnoTec.Properties.Resources.WaitText_Connecting);

            // The password is read on the UI thread before the task starts, so the worker never
            // touches the control.
            string password = this.PasswordTextBox.Password;
            Task.Run(() =>
            {
                string strRet = String.Empty;
                // Any exception leaves strRet empty, so the continuation shows no message and
                // a.Result does not rethrow.
                try
                {
                    if (_connection.IsOracle)
                    {
                        _connection.OraclePassword = password;
                    }

                    var bRes = ((App)Application.Current).UploaderObj.TryConnection(_connection);
                    if (bRes)
                        strRet = RalnoTec.Properties.Resources.ConnectionSuccessful_Msg;
                    else
                        strRet = _connection.HasError
                            ? _connection.ErrorMessage
                            : RalnoTec.Properties.Resources.ConnectionFailed_Msg;
                }
                catch
                {
                }

                return strRet;
            }).ContinueWith((a) =>
            {
                ToggleWait(false);
                if (!String.IsNullOrWhiteSpace(a.Result))
                {
                    MessageBox.Show(a.Result,
                        RalnoTec.Properties.Resources.Main_Title);
                }

                return;
            }, System.Threading.Tasks.TaskScheduler.FromCurrentSynchronizationContext());
        }


        #region WaitDialog
        private Cursor _currentCursor = System.Windows.Input.Mouse.OverrideCursor;
        private readonly WaitDialogHandler _waitDlgHandler = new WaitDialogHandler();

        private void ToggleWait(bool bWait, string waitText = null)
        {
            try
            {
                if (bWait)
                {
                    // Only this window's cursor changes, and the previous cursor is saved so it
                    // can be restored on stop.
                    _currentCursor = this.Cursor;
                    this.Cursor = Cursors.Wait;
                    _waitDlgHandler.Start(waitText, new WindowInteropHelper(this).Handle);
                }
                else
                {
                    this.Cursor = _currentCursor;
                    _waitDlgHandler.Stop();
                }
            }
            catch { }
        }
        #endregion

        private void DSNButton_Click(object sender, RoutedEventArgs e)
        {
            var helper = new WindowInteropHelper(this);
            var a = helper.Handle;
            // The window handle is passed as a 64-bit integer. A message appears only when the
            // call fails and the connection records an error.
            var ret = ((App)Application.Current).UploaderObj.OpenODBCConnectDialog(a.ToInt64(), this._connection);
            if (!ret && _connection.HasError)
            {
                MessageBox.Show(_connection.ErrorMessage,
                            RalnoTec.Properties.Resources.Main_Title);
            }
        }

        private void EnableButtons()
        {
            // Submit is enabled when the trimmed name is not empty and the untrimmed text differs
            // from the trimmed placeholder name.
            buttonSubmit.IsEnabled = 
                !String.IsNullOrEmpty(NameTextBox.Text.Trim()) &&
                String.CompareOrdinal(NameTextBox.Text,
                   RalnoTec.Properties.Resources.Connection_NewConnectionFriendlyName.Trim()) != 0;
        }

        private void NameTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            EnableButtons();
        }
    }
}
