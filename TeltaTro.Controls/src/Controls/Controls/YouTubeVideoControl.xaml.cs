/*
 * Attaches a YouTubeViewModel as data context the first time the control becomes visible, leaving
 * it null until then.
 */
using System.Windows;
using System.Windows.Controls;
using TeltaTro.Controls.ViewModels;

namespace TeltaTro.Controls.Controls
{
    /// <summary>
    /// Interaction logic for YouTubeVideoControl.xaml
    /// </summary>
    public partial class YouTubeVideoControl : UserControl
    {
        public YouTubeVideoControl()
        {
            InitializeComponent();
            DataContext = null;
            IsVisibleChanged += OnIsVisibleChanged;
        }

        private void OnIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Later visibility changes keep the existing model, since one is created only while
            // DataContext is null.
            if (IsVisible && DataContext == null)
            {
                DataContext = new YouTubeViewModel(true);
            }
        }
    }
}
