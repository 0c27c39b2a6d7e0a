using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Threading;
using TeltaTro.RasterEngine.Common;
using TeltaTro.RasterEngine.IO;
using TeltaTro.RasterEngine.UI.ViewModels;
using TeltaTro.RasterEngine.UI.ViewModels.Gridding;

namespace TeltaTro.RasterEngine.UI.Controls.Gridding
{
    /// <summary>
    /// Interaction logic for LasFilterRuleControl.
    /// </summary>
    public partial class LasFilterRuleControl
    {
        /// <summary>
        /// Initializes a new instance of the LasFilterRuleControl class.
        /// </summary>
        public LasFilterRuleControl()
        {
            // The custom filter must be assigned before any DataContext change sets
            // SelectedObject, so the first pass already applies the LAS filter rules.
            InitializeComponent();
            propertyGrid.CustomFilter = new LasFilterUIFilter();
            DataContextChanged += LasFilterRuleControl_DataContextChanged;
        }

        /// <summary>
        /// Handles sie datacontext change.
        /// </summary>
        /// <param name="sender">object sending change.</param>
        /// <param name="e">event args.</param>
        private void LasFilterRuleControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var vm = this.DataContext as LasFilterRuleVM;
            if (vm != null)
            {
                // The handler is added each time the DataContext becomes a LasFilterRuleVM and is
                // never removed here, so a view model reused as DataContext gets one more handler
                // each time.
                vm.PropertyChanged += this.ViewModel_PropertyChanged;
                this.propertyGrid.SelectedObject = this.DataContext;
            }
        }

        /// <summary>
        /// Handles ok button click.
        /// </summary>
        /// <param name="sender">object sending the event.</param>
        /// <param name="e">event arguments.</param>
        private void OK_OnClick(object sender, System.Windows.RoutedEventArgs e)
        {
            // The OK button looks for the topmost grid starting from the event source, while
            // Cancel starts from this control; both expect to find the grid that hosts the filter
            // tab.
            PropertyGrid parent = PropertyGrid.FindTopmostPropertyGridInVisualTree(e.Source as DependencyObject);

            (parent.SelectedObject as GridCreationViewModel).LasFilterVM = this.DataContext as TeltaTro.RasterEngine.UI.ViewModels.Gridding.LasFilterRuleVM;
            // The filter editor is assumed to sit in tab 0; removing it returns to the main
            // options view, and the footer is then shown again, having been hidden while the
            // editor was open.
            parent.RemoveTab(0);
            ((RasterContainer)((parent.Parent as FrameworkElement).Parent as FrameworkElement).Parent).FooterVisibility = Visibility.Visible;
        }

        /// <summary>
        /// Handles cancel button click.
        /// </summary>
        /// <param name="sender">object sending the event.</param>
        /// <param name="e">event arguments.</param>
        private void Cancel_OnClick(object sender, System.Windows.RoutedEventArgs e)
        {
            PropertyGrid parent = PropertyGrid.FindTopmostPropertyGridInVisualTree(this);
            parent.RemoveTab(0);
            ((RasterContainer)((parent.Parent as FrameworkElement).Parent as FrameworkElement).Parent).FooterVisibility = Visibility.Visible;
        }

        /// <summary>
        /// Handles value changes.
        /// </summary>
        /// <param name="sender">sender of the event.</param>
        /// <param name="e">event arguments.</param>
        private void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var vm = this.DataContext as LasFilterRuleVM;
            if (vm != null)
            {
                // Only changes to the three rule properties redraw the grid, since they can change
                // which fields the filter shows.
                if (e.PropertyName == "LasFilterRule" || e.PropertyName == "LasIntensityFilterRule" || e.PropertyName == "LasReturnFilterRule")
                {
                    // Invoke runs synchronously on the UI thread, so the grid is invalidated
                    // before a change raised from another thread returns.
                    this.Dispatcher.Invoke(() => this.propertyGrid.Invalidate(), DispatcherPriority.Normal);
                }
            }
        }

        /// <summary>
        /// The empty override stops the base class handling of left-button presses inside this
        /// control.
        /// </summary>
        protected override void OnPreviewMouseLeftButtonDown(MouseButtonEventArgs e)
        {
        }
    }
}
