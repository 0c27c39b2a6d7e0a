/*
 * Ribbon tab that follows the front window and, when that window is a legend designer, binds the
 * grid-size combo box, snap-to-grid button and grid-lines button to that designer's properties.
 * Subscribe attaches the FrontWindowChanged handler, which resolves the designer and then rebinds
 * the controls. Unsubscribe detaches it again. The shared _legendControl field holds the current
 * designer, and _ignoreChanges stops the combo box handler from writing back while the bindings
 * are being replaced.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Shapes;
using TeltaTro.Application;
using TeltaTro.Commands;
using TeltaTro.MelsaNex.Controls;
using TeltaTro.Types;
using Syncfusion.Windows.Tools.Controls;

using SelectionChangedEventArgs = System.Windows.Controls.SelectionChangedEventArgs;
namespace GartaTix.Tabs
{
    /// <summary>
    /// Interaction logic for LegendTab.xaml
    /// </summary>
    public partial class LegendTab : TabBase, INotifyPropertyChanged
    {
        /// <summary>
        /// Current legend designer for the front window, or null when the front window is not a
        /// legend.
        /// </summary>
        private LegendDesignerControl _legendControl;
        private bool _ignoreChanges;

        public LegendTab()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // Copying the event to a local keeps a subscriber that unsubscribes between the null
            // check and the call from causing a null invocation.
            var handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        private void UpdateForLegendControl()
        {
            // Setting a new binding can change SelectedIndex and raise SelectionChanged; with this
            // flag set, LegendGridSizeComboBoxSelectionChanged skips the write-back to the
            // designer.
            _ignoreChanges = true;

            if (null != _legendControl)
            {                
                LegendGridSizeComboBox.SetBinding(Selector.SelectedIndexProperty, new Binding() { Source = _legendControl, Path = new PropertyPath("GridSizeIndex") });
                LegendSnapToGridButton.SetBinding(RibbonButton.IsSelectedProperty, new Binding() { Source = _legendControl, Path = new PropertyPath("SnapToGrid") });
                LegendGridLinesButton.SetBinding(RibbonButton.IsSelectedProperty, new Binding() { Source = _legendControl, Path = new PropertyPath("GridLinesVisible") });
                //check if control has UIControlLicensed 
                if (null != MapBasicCommand.CommandController)
                {
                    // The grid-size panel is only enabled here when the controller reports the
                    // legend grid-style controls as licensed; otherwise its current IsEnabled
                    // state is kept.
                    if (MapBasicCommand.CommandController.IsUIControlLicensed(TeltaTro.Constants.TeltaTroConstants.LegendGridStyleControls))
                        LegendGridSizeStackPanel.IsEnabled = true;
                }
            }
            else
            {
                LegendGridSizeStackPanel.IsEnabled = false;
            }

            _ignoreChanges = false;
        }

        public override void Subscribe()
        {
            if (TeltaTroApplication.Instance != null)
            {
                TeltaTroApplication.Instance.Events.FrontWindowChanged += EventsFrontWindowChanged;
            }
        }

        /// <summary>
        /// Note the events only unsubscribe are done when needed, not at shutdown
        /// </summary>
        public override void Unsubscribe()
        {
            if (TeltaTroApplication.Instance != null)
            {
                TeltaTroApplication.Instance.Events.FrontWindowChanged -= EventsFrontWindowChanged;
            }
        }

        internal void EventsFrontWindowChanged(object sender, IWindowInfo winInfo)
        {
            if (null != winInfo)
            {
                // Reparented windows return early, so the previous designer and bindings stay in
                // place.
                if (winInfo.IsReparented)
                    return;

                // Cleared before the lookup so that a window with no legend command leaves the
                // field null.
                _legendControl = null;

                // ask the command controller for the window based on the window id
                ILegendCommand window = MapBasicCommand.CommandController.LegendCommand(winInfo.WindowId);
                if (null != window)
                {
                    // If its a custom MDI child then the controller will return null .
                    _legendControl = window as LegendDesignerControl;
                }

                UpdateForLegendControl();
            }
            else
            {
                // With no front window the field is cleared, so later combo box selections are not
                // forwarded anywhere.
                _legendControl = null;
            }
        }

        private void LegendGridSizeComboBoxSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (!_ignoreChanges && (null != _legendControl))
            {
                var comboBox = sender as RibbonComboBox;
                if (comboBox != null)
                {
                    // Pushes the user's chosen index straight to the designer's GridSizeIndex.
                    _legendControl.GridSizeIndex = comboBox.SelectedIndex;
                }
            }
        }
    }
}
