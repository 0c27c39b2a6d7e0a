using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using TeltaTro.RasterEngine.UI.ViewModels;

namespace TeltaTro.RasterEngine.UI.Controls.Selectors
{
    /// <summary>
    /// Represents a single band selector UI.
    /// </summary>
    public partial class SingleBandSelector
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SingleBandSelector"/> class.
        /// </summary>
        public SingleBandSelector()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The closes popup on listbox band clicked.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void Selector_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Only a change from one band to another closes the popup. The first selection, where
            // nothing is removed, leaves the popup open.
            if (e.RemovedItems.Count == 0)
            {
                return;
            }
            FieldBandInfoListSingleSelectVm vm = this.DataContext as FieldBandInfoListSingleSelectVm;
            if (vm != null)
            {
                vm.IsPopupOpen = false;
            }
        }

        /// <summary>
        /// Hands the wheel delta to parentlistbox as a new MouseWheel event, so scrolling over this
        /// element scrolls that list.
        /// </summary>
        private void UIElement_OnMouseWheel(object sender, MouseWheelEventArgs e)
        {
            MouseWheelEventArgs eventArg = new MouseWheelEventArgs(e.MouseDevice, e.Timestamp, e.Delta)
            {
                RoutedEvent = UIElement.MouseWheelEvent,
                Source = sender
            };
            parentlistbox.RaiseEvent(eventArg);
        }
    }
}
