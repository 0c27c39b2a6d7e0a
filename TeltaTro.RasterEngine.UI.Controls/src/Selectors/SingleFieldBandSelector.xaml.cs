/*
 * Keeps the field and band selection consistent: choosing a field radio button or a band checkbox
 * selects that field and clears every other field of the same parent along with its bands. The
 * click handlers set the mode string AllSingleEnabled to "All", "Single" or empty.
 * EnableDisableBands reads that mode and walks the visual tree of fieldListbox to enable or
 * disable each band item. Mouse wheel turns are re-raised on fieldListbox so the outer list
 * receives them.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using TeltaTro.RasterEngine.UI.ViewModels;

namespace TeltaTro.RasterEngine.UI.Controls.Selectors
{
    /// <summary>
    /// Represents a single field band selector UI
    /// </summary>
    public partial class SingleFieldBandSelector
    {
        /// <summary>
        /// Set on every DataContext change; only the DataContextChanged handler reads it.
        /// </summary>
        private SingleFieldBandSelectorVm vm;

        /// <summary>
        /// Initializes a new instance of the <see cref="SingleFieldBandSelector"/> class.
        /// </summary>
        public SingleFieldBandSelector()
        {
            this.InitializeComponent();
            this.DataContextChanged += this.SingleFieldBandSelector_DataContextChanged;
        }

        /// <summary>
        /// Host DataContext changed callback
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void SingleFieldBandSelector_DataContextChanged(
            object sender,
            System.Windows.DependencyPropertyChangedEventArgs e)
        {
            this.vm = this.DataContext as SingleFieldBandSelectorVm;
            // The band items are refreshed here only when all fields and bands are selected;
            // otherwise they keep their state until a click or a checkbox load.
            if (this.vm == null || !this.vm.IsAllFieldBandSelected)
            {
                return;
            }
            this.EnableDisableBands(this.vm);
        }

        private void Selector_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
        }

        private void UIElement_OnMouseWheel(object sender, MouseWheelEventArgs e)
        {
            // The copy keeps the original device, timestamp and delta and is marked as a
            // MouseWheelEvent from the sender, so fieldListbox handles it as its own wheel turn.
            MouseWheelEventArgs eventArg = new MouseWheelEventArgs(e.MouseDevice, e.Timestamp, e.Delta)
            {
                RoutedEvent = UIElement.MouseWheelEvent,
                Source = sender
            };
            fieldListbox.RaiseEvent(eventArg);
        }

        /// <summary>
        /// The radio button single all checked.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void rbField_Checked(object sender, RoutedEventArgs e)
        {
            var r = (RadioButton)sender;
        }

        /// <summary>
        /// The radio button single/all clicked.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void rbField_Click(object sender, RoutedEventArgs e)
        {
            // Clicks are ignored unless the DataContext is a SingleFieldBandSelectorVm.
            var single = this.DataContext as SingleFieldBandSelectorVm;
            if (single == null)
            {
                return;
            }

            var rb = (RadioButton)sender;
            if (rb == null)
            {
                return;
            }

            // Select-all sets mode "All" and shows the localized all-fields label; it then returns
            // at the name check below, because its name is not rbField.
            if (rb.Name == "rb_SelectAll")
            {
                this.EnableDisableBands(single);
                single.AllSingleEnabled = "All";
                single.SelectedFieldBand = TeltaTro.RasterEngine.UI.Resources.Strings.FieldBand_AllFieldsAllBands;
            }

            if (rb.Name != "rbField")
            {
                return;
            }

            // Clearing the select-all button lets the single field choice replace the all-fields
            // mode.
            this.rb_SelectAll.IsChecked = false;

            var f = rb.DataContext as RasterFieldViewModel;
            if (f == null)
            {
                return;
            }
            f.IsSelected = true;
            this.rb_SelectAll.IsChecked = false;
            single.IsAllFieldBandSelected = false;
            // An empty mode leaves every band item enabled in EnableDisableBands, unless
            // IsBandAlwaysDisabled is set.
            single.AllSingleEnabled = "";
            // Choosing a field selects all of its bands.
            foreach (var band in f.BandList)
            {
                band.IsSelected = true;
            }

            // Fields are matched by FieldIndex. Example: choosing field 2 among fields 0, 1 and 2
            // deselects fields 0 and 1 and all of their bands.
            foreach (RasterFieldViewModel fb in
                f.Parent.FieldList.Where(field => field.FieldIndex != f.FieldIndex))
            {
                fb.IsSelected = false;

                foreach (RasterBandViewModel band in fb.BandList)
                {
                    band.IsSelected = false;
                }
            }

            this.EnableDisableBands(single);
        }

        /// <summary>
        /// The check box band clicked.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void chkBoxBand_Click(object sender, RoutedEventArgs e)
        {
            var c = (CheckBox)sender;
            if (c == null)
            {
                return;
            }

            var b = c.DataContext as RasterBandViewModel;
            if (b == null)
            {
                return;
            }

            // A band click selects the band's own field and clears the other fields, as a field
            // click does; the band's own IsSelected is not set here.
            b.Parent.IsSelected = true;
            foreach (RasterFieldViewModel fb in
                b.Parent.Parent.FieldList.Where(field => field.FieldIndex != b.Parent.FieldIndex))
            {
                fb.IsSelected = false;
                foreach (RasterBandViewModel band in fb.BandList)
                {
                    band.IsSelected = false;
                }
            }

            var singleFieldBandSelectorVm = this.DataContext as SingleFieldBandSelectorVm;
            // The mode is taken from the first selected field in SelectedRasterVm.FieldList.
            var field = singleFieldBandSelectorVm.SelectedRasterVm.FieldList.FirstOrDefault(v => v.IsSelected);
            if (field != null)
            {
                int count = field.BandList.Count(v => v.IsSelected);
                // Example: one selected band gives mode "Single", which disables that band's item
                // and keeps the user from unchecking the last band. With two bands selected the
                // mode is empty and every band is enabled.
                singleFieldBandSelectorVm.AllSingleEnabled = count == 1 ? "Single" : string.Empty;
                this.EnableDisableBands(singleFieldBandSelectorVm);
            }
        }

        /// <summary>
        /// The enable disable bands.
        /// </summary>
        /// <param name="singleFieldBandSelectorVm">
        /// The single field band selector vm.
        /// </param>
        private void EnableDisableBands(SingleFieldBandSelectorVm singleFieldBandSelectorVm)
        {
            // Outer ListViewItems are searched for nested ListViewItems whose DataContext holds a
            // band, and only those nested items change. Items that are not in the visual tree are
            // not found.
            foreach (ListViewItem item in MIRasterVisualTreeHelper.FindVisualChildren<ListViewItem>(this.fieldListbox))
            {
                foreach (ListViewItem b in MIRasterVisualTreeHelper.FindVisualChildren<ListViewItem>(item))
                {
                    // IsBandAlwaysDisabled overrides any mode and disables every band item.
                    if (singleFieldBandSelectorVm.IsBandAlwaysDisabled)
                    {
                        b.IsEnabled = false;
                        continue;
                    }
                    var rbv = b.DataContext as RasterBandViewModel;
                    // In "Single" mode only the selected band is disabled, "All" disables every
                    // band, and any other value enables them all.
                    if (singleFieldBandSelectorVm.AllSingleEnabled == "Single")
                    {
                        if (rbv != null && rbv.IsSelected)
                        {
                            b.IsEnabled = false;
                        }
                        else
                        {
                            b.IsEnabled = true;
                        }
                    }
                    else if (singleFieldBandSelectorVm.AllSingleEnabled == "All")
                    {
                        b.IsEnabled = false;
                    }
                    else
                    {
                        b.IsEnabled = true;
                    }
                }
            }
        }

        private void chkBoxBand_Loaded(object sender, RoutedEventArgs e)
        {
            // Each band checkbox re-runs the whole pass on load, so items created after the last
            // click still get the current enabled state.
            var singleFieldBandSelectorVm = this.DataContext as SingleFieldBandSelectorVm;
            this.EnableDisableBands(singleFieldBandSelectorVm);
        }
    }
}
