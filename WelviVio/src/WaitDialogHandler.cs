using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;

namespace WelviVio
{
    /// <summary>
    /// Shows a small "please wait" window over the owner while a dialog works in the background.
    /// Start and Stop are called on the UI thread.
    /// </summary>
    public class WaitDialogHandler
    {
        private Window _window;

        public void Start(string waitText, IntPtr owner)
        {
            Stop();
            _window = new Window
            {
                WindowStyle = WindowStyle.ToolWindow,
                ResizeMode = ResizeMode.NoResize,
                SizeToContent = SizeToContent.WidthAndHeight,
                ShowInTaskbar = false,
                WindowStartupLocation = WindowStartupLocation.CenterOwner,
                Title = RalnoTec.Properties.Resources.Main_Title,
                Content = new TextBlock
                {
                    Text = waitText ?? RalnoTec.Properties.Resources.WaitText_Initializing,
                    Margin = new Thickness(24, 16, 24, 16),
                },
            };
            if (owner != IntPtr.Zero)
                new WindowInteropHelper(_window).Owner = owner;
            _window.Show();
        }

        public void Stop()
        {
            if (_window == null)
                return;
            _window.Close();
            _window = null;
        }
    }
}
