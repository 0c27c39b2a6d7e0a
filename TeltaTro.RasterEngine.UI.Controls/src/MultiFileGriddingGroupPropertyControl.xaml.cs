/*
 * Code-behind that exposes SelectedGroup as a dependency property, so the XAML can bind the
 * reading settings and preview to a MultiFileInputGroup. The CLR property only wraps GetValue and
 * SetValue.
 */
using System.Windows;
using System.Windows.Controls;
using TeltaTro.RasterEngine.UI.ViewModels.Gridding;

namespace TeltaTro.RasterEngine.UI.Controls
{
    /// <summary>
    /// Reading settings and preview of the group selected in the multi-file input panel.
    /// </summary>
    public partial class MultiFileGriddingGroupPropertyControl : UserControl
    {
        /// <summary>
        /// Registered without metadata, so the default value is null and no change callback runs.
        /// </summary>
        public static readonly DependencyProperty SelectedGroupProperty =
            DependencyProperty.Register("SelectedGroup", typeof(MultiFileInputGroup), typeof(MultiFileGriddingGroupPropertyControl));

        public MultiFileGriddingGroupPropertyControl()
        {
            InitializeComponent();
        }

        public MultiFileInputGroup SelectedGroup
        {
            get { return (MultiFileInputGroup)GetValue(SelectedGroupProperty); }
            set { SetValue(SelectedGroupProperty, value); }
        }
    }
}
