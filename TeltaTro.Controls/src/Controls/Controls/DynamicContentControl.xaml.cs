/*
 * Creates its view model lazily the first time the control becomes visible and opens hyperlinks
 * through Process.Start. An image click opens the address in the element's Tag, but only when a
 * single-click press is followed by a release.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Navigation;

using TeltaTro.Controls.ViewModels;

namespace TeltaTro.Controls.Controls
{
    /// <summary>
    /// Interaction logic for DynamicContentControl.xaml
    /// </summary>
    public partial class DynamicContentControl : UserControl
    {
        /// <summary>
        /// Set by a single-click press and cleared when the release navigates, so a double-click or
        /// a release without that press opens nothing.
        /// </summary>
        private bool _gotMouseDown;
        public DynamicContentControl()
        {
            InitializeComponent();
            // Starting with no DataContext lets the visibility handler create the view model once,
            // on first showing.
            DataContext = null;
            IsVisibleChanged += OnIsVisibleChanged;
        }

        private void OnIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (IsVisible && DataContext == null)
            {
                DataContext = new DynamicContentViewModel();
            }
        }

        private void Hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            Process.Start(new ProcessStartInfo(e.Uri.AbsoluteUri));
            e.Handled = true;
        }

        private void Li360Image_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            _gotMouseDown = e.ClickCount == 1;
        }

        private void Li360Image_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (sender is FrameworkElement element && _gotMouseDown)
            {
                _gotMouseDown = false;
                // Reuses the hyperlink handler by turning the Tag's text into a Uri, so Tag must
                // hold an absolute address.
                Hyperlink_RequestNavigate(element,
                    new RequestNavigateEventArgs(new Uri(element.Tag.ToString()), null));
            }
        }

        private void GettingStarted_Enter(object sender, MouseEventArgs e)
        {
            var dataContext = DataContext as DynamicContentViewModel;
        }

        private void GettingStarted_Leave(object sender, MouseEventArgs e)
        {
            var dataContext = DataContext as DynamicContentViewModel;
        }
    }
}
