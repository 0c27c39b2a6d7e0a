/*
 * Hosts the layer panel of a 3D map window and turns user actions into edits on a
 * MapVisualizationViewModel and its layer lists, then asks the add-in to redraw or reposition the
 * target 3D window. The constructor wires three routed commands and assigns the view model, whose
 * setter also makes it the DataContext, so every binding and handler below reads the same
 * instance. Most handlers take a LayerViewModel or PropertyViewModel from the sender's DataContext
 * and change the underlying LayerModel inside a DisableAutoApply scope. Layer reordering keeps
 * each model list and its view-model list in step by index. Dialogs for brushes, pens, symbols,
 * fonts, projections and files go through _pro.EvalMapBasicCommandEx, while expression dialogs are
 * owned by the host main window handle.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using TeltaTro.Types;
using TeltaTro.ThreeD.Api;
using Syncfusion.Windows.Shared;
using Application = System.Windows.Application;
using SelectionChangedEventArgs = System.Windows.Controls.SelectionChangedEventArgs;


namespace TeltaTro.ThreeD
{
    /// <summary>
    /// Interaction logic for LayerControl.xaml
    /// </summary>
    public partial class LayerControl : UserControl, INotifyPropertyChanged
    {
 
        /// <summary>
        /// GartaTix object
        /// </summary>
        private readonly IGartaTix _pro;
        /// <summary>
        /// Addin instance for communication between windows and panes
        /// </summary>
        private readonly AlvoMex_Addin _addIn;

        /// <summary>
        /// Window whose view this panel drives; the change-view, submit and refresh commands all
        /// target it, and their CanExecute checks return false while it is null.
        /// </summary>
        private IWindowInfo _target3DWindowInfo;


        /// <summary>
        /// Command for submitting the apply state.
        /// </summary>
        private RoutedCommand _submitCommand;
        /// <summary>
        /// Command for executing the ChangeView command
        /// </summary>
        private RoutedCommand _changeViewCommand;
        /// <summary>
        /// Command for refreshing the data
        /// </summary>
        private RoutedCommand _refreshDataCommand;


        /// <summary>
        /// The number of currently currently active errors on the form.
        /// </summary>
        private int _nErrors;

        /// <summary>
        /// Viewmodel for the map visualization
        /// </summary>
        private MapVisualizationViewModel _viewModel;

        /// <summary>
        /// Initializes a new instance of the <see cref="LayerControl"/> class.
        /// </summary>
        /// <param name="pro">TeltaTro Pro Object</param>
        /// <param name="addIn">Addin object.</param>
        /// <param name="model">Map Visualization model.</param>
        /// <param name="windowInfo">Target 3D window</param>
        public LayerControl(IGartaTix pro, AlvoMex_Addin addIn, MapVisualizationViewModel model, IWindowInfo windowInfo)
        {
            // The fields are stored before InitializeComponent, so handlers raised while the XAML
            // loads can already reach _pro and _addIn.
            _pro = pro;
            _addIn = addIn;
            _target3DWindowInfo = windowInfo;
            InitializeComponent();

            // Each command gets a binding on this control, so buttons bound to the command
            // property find the handler by routing up the element tree.
            CommandBindings.Add(new CommandBinding(SubmitCommand, ExecutedSubmitCommand, CanExecuteSubmitCommand));
            // The refresh command shares the submit command's CanExecute, so both are disabled by
            // the same rules: any validation error, no view model or no target window.
            CommandBindings.
                Add(new CommandBinding(RefreshDataCommand, ExecutedRefreshDataCommand, CanExecuteSubmitCommand));
            CommandBindings.Add(new CommandBinding(ChangeViewCommand, ExecutedChangeViewCommand, CanExecuteChangeViewCommand));
            DataContextChanged += LayerControl_DataContextChanged;
            // Assigned last, after the bindings exist, so the setter's subscription and
            // DataContext change happen on a fully built control.
            ViewModel = model;
        }

        private void CanExecuteChangeViewCommand(object sender, CanExecuteRoutedEventArgs e)
        {
            // Unlike submit, changing the view ignores validation errors; it only needs a view
            // model and a target window.
            e.CanExecute = ViewModel != null && Target3DWindowInfo != null;
        }

        private void ExecutedChangeViewCommand(object sender, ExecutedRoutedEventArgs e)
        {
            // The add-in call runs inside a DisableAutoApply scope, which the using statement
            // disposes when the block ends, even if the call throws; this command passes false
            // where the edit handlers pass true.
            using (new DisableAutoApply(this, false))
            {
                _addIn.ChangeCurrentView(Target3DWindowInfo, ViewModel.ViewTransition);
            }
        }

        private void LayerControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
        }
        /// <summary>
        /// View model of the map visualization
        /// </summary>
        public MapVisualizationViewModel ViewModel
        {
            // Backing field is exposed as-is; the setter below does the extra work of moving the
            // change subscription.
            get => _viewModel;

            set
            {
                // Unsubscribes from the outgoing view model first so its later Apply notifications
                // no longer refresh this control's window; assigning the same instance again
                // leaves exactly one subscription.
                if (_viewModel != null)
                {
                    _viewModel.PropertyChanged -= ViewModelOnPropertyChanged;
                }

                _viewModel = value;

                if (value != null)
                {
                    _viewModel.PropertyChanged += ViewModelOnPropertyChanged;
                }

                OnPropertyChanged(nameof(ViewModel));
                // Makes the view model the root DataContext, so every binding in the XAML resolves
                // against it; assigning null also clears the DataContext.
                DataContext = ViewModel;
            }
        }

        /// <summary>
        /// Refresh the 3D window when the view model requests an apply.
        /// </summary>
        private void ViewModelOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
             // Only the "Apply" notification triggers a redraw; every other property change on the
             // view model is left to the bindings.
             if (e.PropertyName == "Apply")
            {
                // Passes the view model's RefreshData value along with the target window, the same
                // pair the submit command sends.
                _addIn.RefreshDocumentWindow(Target3DWindowInfo, ViewModel.RefreshData);
            }
        }

        /// <summary>
        /// Command to submit the changes to the 3D view.
        /// </summary>
        public ICommand SubmitCommand => _submitCommand ?? (_submitCommand = new RoutedCommand());
        /// <summary>
        /// Command to change the current view of the 3D window.
        /// </summary>
        public ICommand ChangeViewCommand => _changeViewCommand ?? (_changeViewCommand = new RoutedCommand());

        /// <summary>
        /// Command for refreshing the data
        /// </summary>
        public ICommand RefreshDataCommand =>  _refreshDataCommand ?? (_refreshDataCommand = new RoutedCommand());
        /// <summary>
        /// Target 3D Window Info. This is the window that we are changing.
        /// </summary>
        public IWindowInfo Target3DWindowInfo
        {
            // Plain property backed by the field the constructor sets; the setter raises change
            // notification so bindings on it update.
            get => _target3DWindowInfo;
            set
            {
                _target3DWindowInfo = value;
                OnPropertyChanged(nameof(Target3DWindowInfo));
            }
        }

        /// <summary>
        /// Associated WindowInfo, made active when this control gains keyboard focus.
        /// </summary>
        public IWindowInfo WindowInfo { get; set; }

        /// <summary>
        /// Count of validation errors.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Validation_OnError(object sender, ValidationErrorEventArgs e)
        {
            // _nErrors counts live validation errors in the form: each Added event raises it by
            // one and each Removed event lowers it by one, and CanExecuteSubmitCommand only allows
            // execution while it is zero.
            if (e.Action == ValidationErrorEventAction.Added)
            {
                _nErrors++;
            }

            if (e.Action == ValidationErrorEventAction.Removed)
            {
                _nErrors--;
            }
            // Raises change notification under the command property names after every validation
            // change, so bindings on those properties re-read them.
            OnPropertyChanged(nameof(SubmitCommand));
            OnPropertyChanged(nameof(RefreshDataCommand));
        }

        #region INotifyPropertyChanged

        /// <summary>
        /// Property changed for binding.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raise the property changed for the specified property.
        /// </summary>
        /// <param name="propertyName">Name of the changed property.</param>
        private void OnPropertyChanged(string propertyName)
        {
            // Listeners are told first, then the same "Apply" name check used for view-model
            // notifications is applied to names raised by this control.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            if (propertyName == "Apply")
            {
                _addIn.RefreshDocumentWindow(Target3DWindowInfo, ViewModel.RefreshData);
            }
        }

        #endregion

        /// <summary>
        /// Execute the Submit command to apply the changes to the map.
        /// </summary>
        /// <param name="sender">Event Sender</param>
        /// <param name="e">Executed Routed Event Args</param>
        private void ExecutedSubmitCommand(object sender, ExecutedRoutedEventArgs e)
        {
            // Runs the same add-in refresh that an "Apply" notification triggers, inside a
            // DisableAutoApply scope opened with true.
            using (new DisableAutoApply(this, true))
            {
                _addIn.RefreshDocumentWindow(Target3DWindowInfo, ViewModel.RefreshData);
            }
        }
        /// <summary>
        /// True to enable submit (no validation errors).
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CanExecuteSubmitCommand(object sender, CanExecuteRoutedEventArgs e)
        {
            // Example: one field with a validation error makes _nErrors 1, so submit and refresh
            // stay disabled until that error is removed and the count returns to 0.
            e.CanExecute = _nErrors == 0 && ViewModel != null && Target3DWindowInfo != null;
        }


        private void Grid_OnLoaded(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Propagates the property values from the PropertyViewModel properties and populates the attached dependency property controls.
        /// </summary>
        /// <param name="sender">Event Sender</param>
        /// <param name="e">Routed Event Args</param>
        private void Control_Loaded(object sender, RoutedEventArgs e)
        {
            // Runs for each editor created for a PropertyViewModel; controls whose DataContext is
            // something else are ignored.
            if (((sender as FrameworkElement)?.DataContext is PropertyViewModel pvm))
            {
                FrameworkElement fe = sender as FrameworkElement;
                Type feType = fe.GetType();

                // Copies every entry of XamlProperties onto the element by property name, using
                // the element's runtime type to look the property up.
                foreach (var kvp in pvm.XamlProperties)
                {
                    InputDialogModel.SetFrameworkElementProperty(feType, fe, kvp.Key, kvp.Value);
                }

                if (fe is TextBox textBox)
                {
                    // Puts the caret after the last character so typing appends to the loaded
                    // text.
                    textBox.CaretIndex = textBox.Text.Length;
                }
                else if (fe is PasswordBox box)
                {
                    // PasswordBox.Password is not a dependency property and cannot be bound in
                    // WPF, so the value is copied in by hand; a null Value becomes an empty
                    // password.
                    box.Password = pvm.Value?.ToString() ?? string.Empty;
                }
                else if (fe is ComboBox comboBox)
                {
#pragma warning disable 612, 618
                    comboBox.GetBindingExpression(Selector.SelectedItemProperty)?.UpdateTarget();
#pragma warning restore 612, 618
                }
                else if (fe is ColorPicker colorPicker)
                {
                    try
                    {
                        // The value is read as "R,G,B" text, the same format
                        // ColorPicker_SelectedColorChanged writes. Example: "255,0,128" sets
                        // Color.FromRgb(255, 0, 128).
                        var splitItems = pvm.Value.ToString().Split(',');
                        // A null value, fewer than three parts, or a part outside 0 to 255 throws;
                        // the catch leaves the picker's colour unchanged.
                        colorPicker.Color = System.Windows.Media.Color.FromRgb(byte.Parse(splitItems[0]),
                            byte.Parse(splitItems[1]), byte.Parse(splitItems[2]));
                    }
                    catch (Exception)
                    {
                        // ignore errors
                    }
                }
            }
        }

        private void ComboBox_DropDownClosed(object sender, EventArgs e)
        {
        }

        private void ComboBoxStrings_Unloaded(object sender, RoutedEventArgs e)
        {
        }

        private void InputBox1_PasswordChanged(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Click event for the Brush button
        /// Prompts the user through a dialog for the new brush, and updates the property value with the dialog results.
        /// </summary>
        /// <param name="sender">Event Sender</param>
        /// <param name="e">Event Args</param>
        private void BrushButton_OnClick(object sender, RoutedEventArgs e)
        {
            // Opens the brush chooser seeded with the current value and stores the returned text
            // as the new value.
            if (((sender as Button)?.DataContext is PropertyViewModel pvm))
            {
                // Embedded quotes are doubled so the value stays one string literal inside the
                // command. Example: the value a"b produces ChooseBrush("a""b"). A null Value
                // formats as ChooseBrush("").
                string s = _pro.EvalMapBasicCommand(string.Format("ChooseBrush(\"{0}\")",
                    pvm.Value?.ToString().Replace("\"", "\"\"")));
                // A null or empty result leaves the property value as it was.
                if (!string.IsNullOrEmpty(s))
                {
                    pvm.Value = s;
                }
            }
        }

        /// <summary>
        /// Click event for the Pen button
        /// Prompts the user through a dialog for the new Pen, and updates the property value with the dialog results.
        /// </summary>
        /// <param name="sender">Event Sender</param>
        /// <param name="e">Event Args</param>
        private void PenButton_Click(object sender, RoutedEventArgs e)
        {
            // Same flow as the brush button, but through EvalMapBasicCommandEx with true as the
            // second argument.
            if (((sender as Button)?.DataContext is PropertyViewModel pvm))
            {
                string s = _pro.EvalMapBasicCommandEx(string.Format("ChoosePen(\"{0}\")",
                    pvm.Value?.ToString().Replace("\"", "\"\"")), true);
                if (!string.IsNullOrEmpty(s))
                {
                    pvm.Value = s;
                }
            }
        }
        /// <summary>
        /// Click event for the Symbol button
        /// Prompts the user through a dialog for the new Symbol, and updates the property value with the dialog results.
        /// </summary>
        /// <param name="sender">Event Sender</param>
        /// <param name="e">Event Args</param>
        private void SymbolButton_OnClick(object sender, RoutedEventArgs e)
        {
            // Value is dereferenced without a null check, so a value must be set before the symbol
            // chooser can open.
            if (((sender as Button)?.DataContext is PropertyViewModel pvm))
            {
                string s = _pro.EvalMapBasicCommandEx("ChooseSymbol(\"" + pvm.Value.ToString().Replace("\"", "\"\"") + "\")",
                    true);
                if (!string.IsNullOrEmpty(s))
                {
                    pvm.Value = s;
                }
            }
        }

        /// <summary>
        /// Opens the font chooser seeded with the current value; quotes are doubled as for the
        /// other choosers.
        /// </summary>
        private void FontButton_Click(object sender, RoutedEventArgs e)
        {
            if (((sender as Button)?.DataContext is PropertyViewModel pvm))
            {
                string s = _pro.EvalMapBasicCommandEx("ChooseFont(\"" + pvm.Value.ToString().Replace("\"", "\"\"") + "\")", true);
                // Uses IsNullOrWhiteSpace, so a result of only spaces is also ignored, where the
                // other choosers ignore only null or empty results.
                if (!string.IsNullOrWhiteSpace(s))
                {
                    pvm.Value = s;
                }
            }
        }
        /// <summary>
        /// Loads a new coordinate system into the selected layer.
        /// </summary>
        /// <param name="sender">Event Sender.</param>
        /// <param name="e">Event Args.</param>
        private void CoordSysButton_OnClick(object sender, RoutedEventArgs e)
        {
            // Two calls: the projection chooser returns a coordinate system, and CoordSysName$
            // then turns that result into the name stored as the final value.
            if (((sender as Button)?.DataContext is PropertyViewModel pvm))
            {
                try
                {
                    string s = _pro.EvalMapBasicCommandEx("ChooseProjection$(\"" + pvm.Value.ToString().Replace("\"", "\"\"") + "\", True)",
                        true);
                    if (!string.IsNullOrEmpty(s))
                    {

                        // The chosen value is stored before the second call because that call
                        // builds its argument from pvm.Value.
                        pvm.Value = s;
                        string cs = _pro.EvalMapBasicCommandEx("CoordSysName$(\"" + pvm.Value.ToString().Replace("\"", "\"\"") + "\")", true);
                        pvm.Value = cs;
                    }
                }
                catch
                {
                    // On any exception the value is assigned back to itself; if the first call had
                    // already stored its result, that result remains.
                    pvm.Value = pvm.Value;
                }

            }
        }

        /// <summary>
        /// Sets the value of the file path of the proprty model to a new file seclection.
        /// </summary>
        /// <param name="sender">Event Sender.</param>
        /// <param name="e">Event Args.</param>
        private void FileButton_OnClick(object sender, RoutedEventArgs e)
        {
            // Opens a file dialog that starts in the folder of the current path and stores the
            // selected file as the new value.
            if (((sender as Button)?.DataContext is PropertyViewModel pvm))
            {
                try
                {
                    string ds = "";
                    try
                    {
                        // GetDirectoryName throws on a null value or an invalid path; the catch
                        // keeps ds empty, so the dialog gets an empty starting folder.
                        ds = System.IO.Path.GetDirectoryName(pvm.Value.ToString());
                    }
                    catch
                    {
                        
                    }

                    // The file type and the property's HelpText are passed as the third and fourth
                    // dialog arguments.
                    string fileType = "TAB";

                    string s = _pro.EvalMapBasicCommandEx("FileOpenDlg(\"" + ds + "\",\"\",\"" + fileType + "\",\"" + pvm.HelpText + "\")",
                        true);
                    if (!string.IsNullOrEmpty(s))
                    {
                        

                        // A null or empty result leaves the value unchanged; any exception in this
                        // handler is swallowed by the outer catch.
                        pvm.Value = s;
                    }
                }
                catch
                {
                    
                }
            }
        }

        private void CopySource_Click(object sender, RoutedEventArgs e)
        {
            // Passes only the target window; which source path is copied is decided by the add-in.
            _addIn.CopySourcePath(Target3DWindowInfo);
        }

        private void btnLayerDelete_Click(object sender, RoutedEventArgs e)
        {
        }

        private void ColorPicker_SelectedColorChanged(object sender, RoutedPropertyChangedEventArgs<System.Windows.Media.Color?> e)
        {
            if (sender is ColorPicker cp)
            {
                if (cp.DataContext is PropertyViewModel pvm)
                {
                    // Writes the picked colour back as "R,G,B" text, the format Control_Loaded
                    // parses. Example: pure green becomes "0,255,0".
                    pvm.Value = string.Format("{0},{1},{2}", cp.Color.R, cp.Color.G, cp.Color.B);
                }
            }
        }

        private void fillButton_Click(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// One handler serves every layer context-menu item; the menu item's Name chooses the
        /// action and whether it applies to the 2D or the 3D list.
        /// </summary>
        private void showLayer_Click(object sender, RoutedEventArgs e)
        {
            if (sender is MenuItem mi)
            {
                // All selected layers change inside one DisableAutoApply scope opened with true.
                using (new DisableAutoApply(this, true))
                {
                    bool is3D = true;
                    bool isMove = false;
                    // Store Selection for reselecting.
                    List<string> reselect2D = new List<string>();
                    List<string> reselect3D = new List<string>();
                    foreach (LayerViewModel lvm in ListBoxLayers2D.SelectedItems)
                    {
                        reselect2D.Add(lvm.LayerModel.Id);
                    }
                    foreach (LayerViewModel lvm in ListBoxLayers3D.SelectedItems)
                    {
                        reselect3D.Add(lvm.LayerModel.Id);
                    }
                    System.Collections.IList itemList = ListBoxLayers3D.SelectedItems;
                    // Any item whose name contains "2D", in any case, switches to the 2D list box
                    // and its selection.
                    if (mi.Name.IndexOf("2D", StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        is3D = false;
                        itemList = ListBoxLayers2D.SelectedItems;
                    }
                    List<LayerViewModel> layerList = new List<LayerViewModel>();
                    List<int> indices = new List<int>();
                    // Each selected layer is paired with its position in the matching model list;
                    // that position decides the processing order below.
                    foreach (object s in itemList)
                    {
                        if (s is LayerViewModel lvm)
                        {
                            layerList.Add(lvm);
                            if (is3D)
                            {
                                int index = lvm.Parent.Model.Layers3D.IndexOf(lvm.LayerModel);
                                indices.Add(index);
                            }
                            else
                            {
                                int index = lvm.Parent.Model.Layers2D.IndexOf(lvm.LayerModel);
                                indices.Add(index);
                            }
                        }

                    }
                    // SelectedItems is in click order; in list order, MoveDown moves the lowest first.
                    layerList = layerList.Select((l, i) => new { l, ix = indices[i] }).OrderBy(p => p.ix).Select(p => p.l).ToList();
                    indices.Sort();

                    // Moving down runs in reverse, from the highest position to the lowest, so a
                    // layer moved first does not shift the stored index of one still waiting.
                    // Example: [1, 4] becomes [4, 1]; 4 goes to 5, then 1 goes to 2.
                    if (mi.Name.StartsWith("MoveDown"))
                    {
                        indices.Reverse();
                        layerList.Reverse();
                    }
                    for (int j = 0; j < layerList.Count; j++)
                    {
                        
                        if (layerList[j] is LayerViewModel lvm)
                        {
                            // Items differing only by the 2D suffix share a case; the is3D flag
                            // set above chooses the list.
                            switch (mi.Name)
                            {
                                case "MoveUp":
                                case "MoveUp2D":
                                    isMove = true;
                                    int ix;
                                    if (is3D)
                                    {
                                        // MoveUp looks its index up again for each layer, so
                                        // earlier moves in the same loop are taken into account.
                                        ix = lvm.Parent.Model.Layers3D.IndexOf(lvm.LayerModel);
                                        // A layer already at position 0 stays where it is.
                                        if (ix != -1 && ix > 0)
                                        {
                                            // The model list and the view model's list are changed
                                            // at the same index, keeping the two lists aligned
                                            // position for position.
                                            lvm.Parent.Model.Layers3D.RemoveAt(ix);
                                            lvm.Parent.Model.Layers3D.Insert(ix - 1, lvm.LayerModel);
                                            lvm.Parent.Layers3D.RemoveAt(ix);
                                            lvm.Parent.Layers3D.Insert(ix - 1, lvm);
                                        }
                                    }
                                    else
                                    {
                                        ix = lvm.Parent.Model.Layers2D.IndexOf(lvm.LayerModel);
                                        if (ix != -1 && ix > 0)
                                        {
                                            lvm.Parent.Model.Layers2D.RemoveAt(ix);
                                            lvm.Parent.Model.Layers2D.Insert(ix - 1, lvm.LayerModel);
                                            lvm.Parent.Layers2D.RemoveAt(ix);
                                            lvm.Parent.Layers2D.Insert(ix - 1, lvm);
                                        }
                                    }
                                    break;
                                case "MoveDown":
                                case "MoveDown2D":
                                    isMove = true;
                                    // MoveDown uses the index recorded before the loop instead of
                                    // looking it up again; the descending order above keeps those
                                    // recorded indices valid.
                                    int id = indices[j];
                                    if (is3D)
                                    {
                                        // The last layer cannot move further down. Example: with 5
                                        // layers, index 4 fails the check against Count - 1 = 4
                                        // and is skipped.
                                        if (id != -1 && id < lvm.Parent.Model.Layers3D.Count - 1)
                                        {
                                            lvm.Parent.Model.Layers3D.RemoveAt(id);
                                            lvm.Parent.Model.Layers3D.Insert(id + 1, lvm.LayerModel);
                                            lvm.Parent.Layers3D.RemoveAt(id);
                                            lvm.Parent.Layers3D.Insert(id + 1, lvm);
                                        }
                                    }
                                    else
                                    {
                                        if (id != -1 && id < lvm.Parent.Model.Layers2D.Count - 1)
                                        {
                                            lvm.Parent.Model.Layers2D.RemoveAt(id);
                                            lvm.Parent.Model.Layers2D.Insert(id + 1, lvm.LayerModel);
                                            lvm.Parent.Layers2D.RemoveAt(id);
                                            lvm.Parent.Layers2D.Insert(id + 1, lvm);
                                        }
                                    }
                                    break;
                                case "ShowLayer":
                                case "ShowLayer2D":
                                    // The visibility, selectable and extrude items below only set
                                    // one flag on each selected layer's model and leave the order
                                    // alone.
                                    lvm.LayerModel.Style.Visible = true;
                                    break;
                                case "HideLayer":
                                case "HideLayer2D":
                                    lvm.LayerModel.Style.Visible = false;
                                    break;
                                case "SelectableOn":
                                case "SelectableOn2D":
                                // Both "2D" and "2d" spellings of the selectable item names are
                                // matched.
                                case "SelectableOn2d":
                                    lvm.LayerModel.Selectable = true;
                                    break;
                                case "SelectableOff":
                                case "SelectableOff2D":
                                case "SelectableOff2d":
                                    lvm.LayerModel.Selectable = false;
                                    break;
                                case "ExtrudeOn":
                                case "ExtrudeOn2D":
                                    lvm.LayerModel.Height.Extrude = true;
                                    break;
                                case "ExtrudeOff":
                                case "ExtrudeOff2D":
                                    lvm.LayerModel.Height.Extrude = false;
                                    break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Moves the 3D view so it is centred on the layer's primary data source at that source's
        /// full-extent zoom level.
        /// </summary>
        private void ViewEntire(LayerViewModel lvm)
        {
            using (new DisableAutoApply(this, false))
            {
                // Doubled braces in the interpolated string produce literal braces, and
                // FormattableString.Invariant formats the numbers with a '.' decimal point in
                // every culture. Example: centre 151.2, -33.8 and zoom 10 give "{longitude: 151.2,
                // latitude: -33.8, zoom: 10}".
                string state = FormattableString.Invariant($"{{longitude: {lvm.LayerModel.PrimaryDatasource.CenterX}, latitude: {lvm.LayerModel.PrimaryDatasource.CenterY}, zoom: {lvm.LayerModel.PrimaryDatasource.EntireZoomLevel}}}");
                _addIn.SetViewState(Target3DWindowInfo, state);
            }
        }

        /// <summary>
        /// The menu item's DataContext is the layer it was opened for; clicks with any other
        /// context do nothing.
        /// </summary>
        private void menuViewEntire_Click(object sender, RoutedEventArgs e)
        {
            if (sender is MenuItem menuSender)
            {
                if (menuSender.DataContext is LayerViewModel lvm)
                {
                    ViewEntire(lvm);
                }
            }
        }

        private void menuDeleteLayer_Click(object sender, RoutedEventArgs e)
        { 
           // Removes the clicked layer from whichever of the three view-model lists holds it,
           // checked in the order 2D, 3D, elevation sources.
           if (sender is MenuItem mi)
           {
               if (mi.DataContext is LayerViewModel lvm)
               {
                   try
                   {
                       using (new DisableAutoApply(this, true))
                       {
                           var vm = lvm.Parent;
                           var model = vm.Model;
                           var lm = lvm.LayerModel;
                           // The model list and the view-model list are both updated so they keep
                           // the same members.
                           if (vm.Layers2D.Contains(lvm))
                           {
                               model.Layers2D.Remove(lm);
                               vm.Layers2D.Remove(lvm);
                           }
                           else if (vm.Layers3D.Contains(lvm))
                           {
                               model.Layers3D.Remove(lm);
                               vm.Layers3D.Remove(lvm);
                           }
                           else if (vm.ElevationSources.Contains(lvm))
                           {
                               // Elevation sources are removed from the model's ElevationSources
                               // list, then CheckForRelativeHeights runs on the model.
                               model.ElevationSources.Remove(lm as ElevationSource);
                               model.CheckForRelativeHeights();
                               vm.ElevationSources.Remove(lvm);
                               // Raises MapHasTerrain so bindings on that property re-read it
                               // after the elevation source is gone.
                               vm.OnPropertyChanged(nameof(vm.MapHasTerrain));
                           }

                       }

                   }
                   catch (Exception ex)
                   {
                       // Any error is shown in a message box titled with the add-in name instead
                       // of leaving this handler.
                       MessageBox.Show(ex.Message, Properties.Resources.IDS_ADDIN_NAME);
                   }

               }
           }
        }

        /// <summary>
        /// Opens File Explorer with the cache location selected; a missing location does nothing
        /// and a failure to start Explorer is swallowed.
        /// </summary>
        private void CacheFolder_OnClick(object sender, RoutedEventArgs e)
        {
            try
            {
                if (!string.IsNullOrWhiteSpace(ViewModel?.Model?.CacheLocation))
                {
                    // Explorer's "/e, /select," arguments open a window with the given item
                    // selected; the path is quoted so spaces in it survive.
                    string path = "/e, /select, \"" + ViewModel.Model.CacheLocation + "\"";
                    Process.Start(new ProcessStartInfo
                    {
                        FileName = "explorer",
                        Arguments = path
                    });


                }
            }
            catch
            {

            }
        }

        private void ButtonClearCache_OnClick(object sender, RoutedEventArgs e)
        {
            if (sender is FrameworkElement btn)
            {
                if (btn.DataContext is LayerViewModel lvm)
                {
                    try
                    {
                      
                            // The cache file path is the layer's relative cache path joined to the
                            // model's cache location.
                            var datasource = lvm.LayerModel.PrimaryDatasource;
                            var relPath = datasource.CachedDataFilePath;
                            var cachePath  = Path.Combine(ViewModel.Model.CacheLocation, relPath);
                            if (string.IsNullOrWhiteSpace(cachePath))
                            {
                                return;
                            }
                            // Deleting only when the file exists means a layer with no cache file
                            // yet produces no error.
                            if (File.Exists(cachePath))
                            {
                                File.Delete(cachePath);
                            }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, Properties.Resources.IDS_ADDIN_NAME);
                    }
                    
                }
            }
        }

        /// <summary>
        /// Shows the layer's cache file in Explorer, or its folder when the file does not exist
        /// yet.
        /// </summary>
        private void ButtonOpenCacheFile_OnClick(object sender, RoutedEventArgs e)
        {

            if (sender is FrameworkElement btn)
            {
                if (btn.DataContext is LayerViewModel lvm)
                {
                    try
                    {
                        var datasource = lvm.LayerModel.PrimaryDatasource;
                        var relPath = datasource.CachedDataFilePath;
                        var cachePath = Path.Combine(ViewModel.Model.CacheLocation, relPath);
                        if (string.IsNullOrWhiteSpace(cachePath))
                        {
                            return;
                        }
                        string path;
                        // When the file exists it is selected; otherwise the containing directory
                        // from GetDirectoryName is selected instead.
                        if (File.Exists(cachePath))
                        {
                            path = "/e, /select, \"" + cachePath  + "\"";
                        }
                        else
                        {
                            path = "/e, /select, \"" + Path.GetDirectoryName(cachePath) + "\"";
                        }
                        
                        Process.Start(new ProcessStartInfo
                        {
                            FileName = "explorer",
                            Arguments = path
                        });
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, Properties.Resources.IDS_ADDIN_NAME);
                    }

                }
            }
        }
        /// <summary>
        /// Copy this layer
        /// </summary>
        /// <param name="sender">Event Sender</param>
        /// <param name="e">Routed Event Args</param>
        private void MenuDuplicateLayer_OnClick(object sender, RoutedEventArgs e)
        {
            // Adds a deep copy of the clicked layer to the end of the same list in the model, with
            // a new id and a name built from the resource format string.
            if (sender is MenuItem mi)
            {
                if (mi.DataContext is LayerViewModel lvm)
                {
                    using (new DisableAutoApply(this, true))
                    {
                        try
                        {
                            var vm = lvm.Parent;
                            var model = vm.Model;
                            var lm = lvm.LayerModel;
                            // CreateDeepCopy is used so the copy shares no objects with the
                            // original layer.
                            var newModel = Helper.Helper.CreateDeepCopy<LayerModel>(lm);
                            // A fresh GUID gives the copy an id different from the original.
                            newModel.Id = Guid.NewGuid().ToString();
                            newModel.Name = string.Format(Properties.Resources.DuplicateLayerFormatString, lm.Name);
                            if (vm.Layers2D.Contains(lvm))
                            {
                                model.Layers2D.Add(newModel);
                            }
                            else if (vm.Layers3D.Contains(lvm))
                            {
                                model.Layers3D.Add(newModel);
                            }
                            else if (vm.ElevationSources.Contains(lvm))
                            {
                                // Elevation sources are copied again as ElevationSource so the
                                // copy added to ElevationSources keeps that type, with its own new
                                // id and name.
                                if (lm is ElevationSource es)
                                {
                                    var newElevationSource = Helper.Helper.CreateDeepCopy<ElevationSource>(es);
                                    newElevationSource.Id = Guid.NewGuid().ToString();
                                    newElevationSource.Name = string.Format(Properties.Resources.DuplicateLayerFormatString, lm.Name);
                                    model.ElevationSources.Add(newElevationSource);
                                }
                            }
                            // The model is assigned back to the view model after the copy is
                            // added; exceptions anywhere in the copy are swallowed.
                            vm.Model = model;
                        }
                        catch 
                        {
                            // Do nothing
                        }

                    }
                }
            }
        }

        private void MenuSetAsMask_OnClick(object sender, RoutedEventArgs e)
        {
            if (sender is MenuItem mi)
            {
                if (mi.DataContext is LayerViewModel lvm)
                {
                    using (new DisableAutoApply(this, true))
                    {
                        try
                        {

                            var model = lvm.Parent.Model;
                            var lm = lvm.LayerModel;
                            // Passes the layer's id to SetMaskLayer, which decides what changes in
                            // the model.
                            model.SetMaskLayer(lm.Id);
                            // Setting DataContext to null and back makes every binding in the
                            // control read its source again, so mask-related display updates
                            // across all layers.
                            var dc = DataContext;
                            DataContext = null;
                            DataContext = dc;
                        }
                        catch 
                        {
                            // Do nothing
                        }

                    }
                }
            }
        }

        private void ButtonRefreshData_OnClick(object sender, RoutedEventArgs e)
        {
            if (sender is Button btn)
            {
                if (btn.DataContext is LayerViewModel lvm)
                {
                    try
                    {
                        var datasource = lvm.LayerModel.PrimaryDatasource;

                        // A layer without a primary data source has nothing to rebuild, so both
                        // refresh branches are skipped.
                        if (datasource != null)
                        {
                            // if the 3dlayer is a geojson type, refresh the data.
                            string type = lvm.LayerModel.ThreeDLayerType.ToLower();
                            // The type name is compared in lower case, so these three types are
                            // refreshed by export to GeoJSON.
                            if (type == "geojsonlayer" || type == "scenegraphlayer" ||
                                type == "columnlayer")
                            {
                                bool isLatLon = false;
                                // The shared AddLayerHandler.Pro is filled in with this control's
                                // object only when nothing has set it before.
                                if (AddLayerHandler.Pro == null)
                                {
                                    AddLayerHandler.Pro = _pro;
                                }

                                string tabPath = datasource.TabFilePath;
                                // A relative table path is resolved against the model file's
                                // folder. Example: a model in folder M and the path data\x.tab
                                // give M\data\x.tab.
                                if (!Path.IsPathRooted(tabPath))
                                {
                                    tabPath = Path.Combine(Path.GetDirectoryName(ViewModel.Model.ModelFile) ?? string.Empty, tabPath);
                                }

                                string cachePath = Path.Combine(ViewModel.Model.CacheLocation, datasource.CachedDataFilePath);
                                // The export writes to the cache path; the last argument is the
                                // negation of the layer's OutputGeoJson flag.
                                if (!AddLayerHandler.ExportToGeoJson(datasource.TableAlias, tabPath, cachePath, false, out isLatLon,
                                    !lvm.LayerModel.OutputGeoJson))
                                {
                                    // A false return is reported with the table path and cache
                                    // path in a message box; no exception is raised.
                                    MessageBox.Show(
                                        string.Format(TeltaTro.ThreeD.Properties.Resources.LayerControl_ButtonRefreshData_OnClick_Error_Message, 
                                            datasource.TabFilePath, cachePath), Properties.Resources.IDS_ADDIN_NAME);
                                }
                            }

                           
                        }

                        // check for rasters
                        if (datasource != null && lvm.LayerModel.ThreeDLayerType.ToLower() == "bitmaplayer")
                        {
                            // Bitmap layers are rebuilt by converting the raster to PNG in the
                            // cache, with the host main window handle passed in.
                            bool isLatLon = false;
                            if (AddLayerHandler.Pro == null)
                            {
                                AddLayerHandler.Pro = _pro;
                            }

                            string cachePath = Path.Combine(ViewModel.Model.CacheLocation, datasource.CachedDataFilePath);
                            if (!AddLayerHandler.ConvertRasterToPng(ViewModel.Model, lvm.LayerModel.RasterProcessing, null, datasource.TableAlias,
                                ViewModel.Model.CacheLocation, datasource.TabFilePath, cachePath, false, _pro.MainHwnd, out isLatLon, out Bounds newBounds))
                            {
                                MessageBox.Show(
                                    string.Format(TeltaTro.ThreeD.Properties.Resources.ProcessRaster_ErrorConvertingFile,
                                        datasource.TabFilePath, cachePath), Properties.Resources.IDS_ADDIN_NAME);
                            }

                            // Bounds takes whatever newBounds the conversion reports, whether or
                            // not it returned true.
                            lvm.LayerModel.Bounds = newBounds;
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, Properties.Resources.IDS_ADDIN_NAME);
                    }
                }
            }

        }

        private void MenuExcludeFromMask_OnClick(object sender, RoutedEventArgs e)
        {
            if (sender is MenuItem mi)
            {
                if (mi.DataContext is LayerViewModel lvm)
                {
                    using (new DisableAutoApply(this, true))
                    {
                        try
                        {
                            var lm = lvm.LayerModel;
                            // Flips UseMask, then adds or removes the same extension string to
                            // match the new state.
                            lm.UseMask = !lm.UseMask;
                            if (lm.UseMask)
                            {
                                lm.AddExtension("new MaskExtension()");
                            }
                            else
                            {
                                lm.RemoveExtension("new MaskExtension()");
                            }
                     

                        }
                        catch 
                        {
                            // Do nothing
                        }

                    }
                }
            }
        }
        /// <summary>
        /// Clear all masks
        /// </summary>
        /// <param name="sender">Event Sender</param>
        /// <param name="e">Routed Event Args</param>
        private void MenuClearMask_OnClick(object sender, RoutedEventArgs e)
        {
            if (sender is MenuItem mi)
            {
                if (mi.DataContext is LayerViewModel lvm)
                {
                    using (new DisableAutoApply(this, true))
                    {
                        try
                        {
                            // Clears the mask in the model, then resets the DataContext, as
                            // MenuSetAsMask_OnClick does, so bindings reflect the change.
                            lvm.Parent.Model.ClearMaskLayer();
                            var dc = DataContext;
                            DataContext = null;
                            DataContext = dc;
                        }
                        catch 
                        {
                            // Do nothing
                        }

                    }
                }
            }
        }
        /// <summary>
        /// Add a label expression.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonLabelExpression_OnClick(object sender, RoutedEventArgs e)
        {
            if (sender is FrameworkElement btn)
            {
                if (btn.DataContext is LayerViewModel lvm)
                {
                    try
                    {
                        // The dialog opens with the current label expression and the layer's data
                        // source; the expression changes only when the dialog returns true.
                        Dialogs.JavaScriptExpressionDialog ljavaScriptLabelDialog = new Dialogs.JavaScriptExpressionDialog("f", "labelexpression")
                        {
                            Expression = lvm.LayerModel.LabelProperties.LabelExpression,
                            Datasource = lvm.LayerModel.PrimaryDatasource
                        };
                        // Making the host main window the dialog's owner keeps the WPF dialog tied
                        // to that native window while it is modal.
                        WindowInteropHelper h = new WindowInteropHelper(ljavaScriptLabelDialog)
                        {
                            Owner = _pro.MainHwnd
                        };
                    
                        ljavaScriptLabelDialog.Caption = Properties.Resources.LabelExpression_Caption;
                        // ShowDialog returns a nullable bool; ?? false treats a null result like a
                        // cancel.
                        if (ljavaScriptLabelDialog.ShowDialog() ?? false)
                        {

                            lvm.LayerModel.LabelProperties.LabelExpression = ljavaScriptLabelDialog.Expression;

                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, Properties.Resources.IDS_ADDIN_NAME);
                    }

                }
            }
        }

        private void Addlayer3D_OnClick(object sender, RoutedEventArgs e)
        {
            // The 3D and 2D add buttons both pass the same gallery item id.
            _addIn.GalleryItemAdd_Click("Window3DAutoAdd");
        }

        private void Addlayer2D_OnClick(object sender, RoutedEventArgs e)
        {
            _addIn.GalleryItemAdd_Click("Window3DAutoAdd");
        }

        private void ButtonHeightExpression_OnClick(object sender, RoutedEventArgs e)
        {
            if (sender is FrameworkElement btn)
            {
                if (btn.DataContext is LayerViewModel lvm)
                {
                    try
                    {
                        // Same dialog flow as the label expression, applied to the layer's height
                        // expression.
                        Dialogs.JavaScriptExpressionDialog ljavaScriptExpressionDialog = new Dialogs.JavaScriptExpressionDialog("f", "heightexpression")
                        {
                            Expression = lvm.LayerModel.Height.HeightExpression,
                            Datasource = lvm.LayerModel.PrimaryDatasource
                        };
                        WindowInteropHelper h = new WindowInteropHelper(ljavaScriptExpressionDialog)
                        {
                            Owner = _pro.MainHwnd
                        };


                        ljavaScriptExpressionDialog.Caption = Properties.Resources.HeightExpression_Caption;
                        if (ljavaScriptExpressionDialog.ShowDialog() ?? false)
                        {
                            lvm.LayerModel.Height.HeightExpression = ljavaScriptExpressionDialog.Expression;
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, Properties.Resources.IDS_ADDIN_NAME);
                    }
                }
            }
        }
        private void PickerPalette_OnColorChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
  
       
        }

        private void ListBox_OnMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            var listbox = sender as ListBox;
            // Reads the double-clicked selection as a layer view model; the result is not used
            // further in this handler.
            if (listbox != null && listbox.SelectedItem != null)
            {
                var lvm = listbox.SelectedItem as LayerViewModel;
            }
        }

        private void MenuRenameLayer_OnClick(object sender, RoutedEventArgs e)
        {
            if (sender is MenuItem mi)
            {
                if (mi.DataContext is LayerViewModel lvm)
                {
                    // The current name is saved in NameBackup before edit mode starts, so
                    // TextBoxName_LostFocus can restore it if the edit leaves the name blank.
                    using (new DisableAutoApply(this, true))
                    {
                        lvm.NameBackup = lvm.LayerModel.Name;
                        lvm.IsEditingName = true;
                      
                    }
                }
            }
        }

        private void TextBoxName_LostFocus(object sender, RoutedEventArgs e)
        {
            // Ends name editing; also called by TextBoxName_KeyDown with a null event argument,
            // which the null check below allows.
            if (sender is FrameworkElement fe)
            {
                using (new DisableAutoApply(this, true))
                {
                    // The LayerViewModel is taken from the nearest DockPanel ancestor of the text
                    // box.
                    if (TeltaTro.RasterEngine.UI.Controls.MIRasterVisualTreeHelper.FindParent<DockPanel>(fe).DataContext is LayerViewModel lvm)
                    {
                        // A blank or whitespace name puts back the name saved when renaming began.
                        if (fe is TextBox tb && string.IsNullOrWhiteSpace(tb.Text))
                        {
                            lvm.LayerModel.Name = lvm.NameBackup;
                        }
                        lvm.IsEditingName = false;
                        if (e != null)
                        {
                            e.Handled = true;
                        }
                    }

                }
            }
        }

        private void TextBoxName_KeyDown(object sender, KeyEventArgs e)
        {
            // Return commits the edit by running the same path as losing focus.
            if (e.Key == Key.Return)
            {
                TextBoxName_LostFocus(sender, null);
            }
            else if (e.Key == Key.Escape)
            {
                if (sender is TextBox tb)
                {
                    // Escape clears any validation error and reloads the box from the bound source
                    // before editing ends.
                    var bindingExpression = tb.GetBindingExpression(TextBox.TextProperty);
                    if (bindingExpression != null)
                    {
                        Validation.ClearInvalid(bindingExpression);
                        bindingExpression.UpdateTarget();
                    }
                    TextBoxName_LostFocus(sender, null);
                }
            }
        }

        private void TextBoxName_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (sender is TextBox tb)
            {
                // When the rename box appears it takes focus with all text selected, so typing
                // replaces the old name.
                if (tb.Visibility == Visibility.Visible)
                {
                    tb.SelectAll();
                    tb.Focus();
                }
                else
                {
                    // When the box is hidden with a validation error still on it, the error is
                    // cleared and the text reloaded from the source.
                    var bindingExpression = tb.GetBindingExpression(TextBox.TextProperty);
                    if (bindingExpression != null)
                    {
                        if (bindingExpression.HasValidationError)
                        {
                            Validation.ClearInvalid(bindingExpression);
                            bindingExpression.UpdateTarget();
                        }
                    }
                }
            }
        }

        private void ExecutedRefreshDataCommand(object sender, ExecutedRoutedEventArgs e)
        {
            using (new DisableAutoApply(this, true))
            {
                // Asks the add-in to refresh cached data for the whole model, not just one layer.
                _addIn.RefreshCachedDataIfNeeded(ViewModel.Model);
            }
        }

        /// <summary>
        /// Override on gaining keyboard focus in order to make the window active.
        /// </summary>
        /// <param name="e">Routed events args</param>
        protected override void OnGotKeyboardFocus(KeyboardFocusChangedEventArgs e)
        {
            base.OnGotKeyboardFocus(e);
            // Runs only when a target window and this panel's own WindowInfo are both set and that
            // WindowInfo is not already the docking manager's active window.
            if (Target3DWindowInfo != null && WindowInfo != null && _pro.DockingManager.ActiveWindow != WindowInfo)
            {
                // No activation happens while this panel's window is the one the add-in reports as
                // closing.
                if (AlvoMex_Addin.Instance.WindowClosing == WindowInfo)
                {
                    return;
                }
                // The focus event is marked handled, the panel's window is made active, and focus
                // is then put back on the element that was receiving it.
                e.Handled = true;
                _pro.DockingManager.ActiveWindow = WindowInfo;
                e.NewFocus.Focus();
            }
        }

        private void LayerControl_OnLoaded(object sender, RoutedEventArgs e)
        {
            // Sets logical focus inside this control's focus scope to the layer list when the
            // control loads.
            FocusManager.SetFocusedElement(this, LayersControl);
        }

        private void SelectObject_UnChecked(object sender, RoutedEventArgs e)
        {
            // Unchecking the sender also unchecks FindSelectionCheckBox.
            FindSelectionCheckBox.IsChecked = false;
        }
        
        private void AddElevationSource_OnClick(object sender, RoutedEventArgs e)
        {
            _addIn.GalleryItemAdd_Click("Window3DTerrain");
        }

        private void ButtonShapeBrowse_OnClick(object sender, RoutedEventArgs e)
        {
            try
            {
                if (sender is FrameworkElement btn)
                {
                    if (btn.DataContext is LayerViewModel lvm)
                    {
                        using (new DisableAutoApply(this, true))
                        {
                            // Opens the file dialog in the add-in's shape folder with file type
                            // "glb", and stores the chosen file as the layer's symbol shape.
                            string fileType = "glb";
                                    string s = _pro.EvalMapBasicCommandEx("FileOpenDlg(\"" + AlvoMex_Addin.ShapeFolder + "\",\"\",\"" + fileType + "\",\"" + Properties.Resources.Shape_BrowseUriToolTip + "\")",
                                        true);
                                    if (!string.IsNullOrEmpty(s))
                                    {
                                        lvm.LayerModel.Style.SymbolShape = s;
                                        // Raises "ShapeName" on the layer view model so bindings
                                        // on that property re-read it after the shape changes.
                                        lvm.OnPropertyChanged("ShapeName");
                                    }
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Properties.Resources.IDS_ADDIN_NAME);
            }

        }

        private void btnClick_Help(object sender, RoutedEventArgs e)
        {
            AlvoMex_Addin.OpenHelp("layercontrol");
        }

        private void ButtonShapeOrientation_OnClick(object sender, RoutedEventArgs e)
        {
            if (sender is FrameworkElement btn)
            {
                if (btn.DataContext is LayerViewModel lvm)
                {
                    try
                    {
                        // Same expression dialog flow as the height expression, applied to the
                        // shape orientation expression.
                        Dialogs.JavaScriptExpressionDialog ljavaScriptExpressionDialog = new Dialogs.JavaScriptExpressionDialog("f", "heightexpression")
                        {
                            Expression = lvm?.LayerModel.Style.SymbolShapeOrientation,
                            Datasource =  lvm?.LayerModel?.PrimaryDatasource
                        };
                        WindowInteropHelper h = new WindowInteropHelper(ljavaScriptExpressionDialog)
                        {
                            Owner = _pro.MainHwnd
                        };
                    
                        ljavaScriptExpressionDialog.Caption = Properties.Resources.Shape_Orientation_Label;
                        if (ljavaScriptExpressionDialog.ShowDialog() ?? false)
                        {
                            if (lvm != null && lvm.LayerModel != null)
                            {
                                lvm.LayerModel.Style.SymbolShapeOrientation = ljavaScriptExpressionDialog.Expression;

                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, Properties.Resources.IDS_ADDIN_NAME);
                    }
                }
            }
        }

        private void ListBoxLayers_OnKeyUp(object sender, KeyEventArgs e)
        {
            if (sender is ListBox lb)
            {
                var obj = lb.SelectedItem;
                if (obj is LayerViewModel lvm)
                {
                    Key k = e.Key;
                    // While Alt is held WPF reports Key.System and puts the real key in SystemKey,
                    // so these are Alt+Up, Alt+Down and Alt+V.
                    if (k == Key.System)
                    {
                        if (e.SystemKey == Key.Up)
                        {
                            // The item is selected again after moving because removing and
                            // reinserting it in the bound list can drop the list box's selection.
                            MoveUp(lvm);
                            lb.SelectedItem = obj;
                        }
                        if (e.SystemKey == Key.Down)
                        {
                            MoveDown(lvm);
                            lb.SelectedItem = obj;
                        }
                        if (e.SystemKey == Key.V)
                        {
                            ViewEntire(lvm);
                        }
                    }
                }
            }
        }

        private void ButtonLocation_OnClick(object sender, RoutedEventArgs e)
        {
            // With no view model the whole expression is null, so nothing opens.
            if (!string.IsNullOrWhiteSpace(ViewModel?.Model.ModelFile))
            {
                string path = "/e, /select, \"" + ViewModel.Model.ModelFile + "\"";
                Process.Start(new ProcessStartInfo
                {
                    FileName = "explorer",
                    Arguments = path
                });
            }
        }

        private void ButtonToolTipExpression_OnClick(object sender, RoutedEventArgs e)
        {
            if (sender is FrameworkElement btn)
            {
                if (btn.DataContext is LayerViewModel lvm)
                {
                    try
                    {
                        // Same dialog flow as the other expressions, with "object" and
                        // "tooltipexpression" as arguments, applied to the layer's tooltip HTML.
                        Dialogs.JavaScriptExpressionDialog ljavaScriptExpressionDialog = new Dialogs.JavaScriptExpressionDialog("object", "tooltipexpression")
                        {
                            Expression = lvm.LayerModel.ToolTipHtml,
                            Datasource = lvm.LayerModel.PrimaryDatasource
                        };
                        WindowInteropHelper h = new WindowInteropHelper(ljavaScriptExpressionDialog)
                        {
                            Owner = _pro.MainHwnd
                        };


                        ljavaScriptExpressionDialog.Caption = Properties.Resources.ToolTipExpression_Caption;
                        if (ljavaScriptExpressionDialog.ShowDialog() ?? false)
                        {
                            lvm.LayerModel.ToolTipHtml = ljavaScriptExpressionDialog.Expression;

                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, Properties.Resources.IDS_ADDIN_NAME);
                    }

                }
            }
        }

        private void ComboBoxView_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (sender is FrameworkElement fe)
            {
                if (fe.DataContext is MapVisualizationViewModel mvvm)
                {
                    // After a view change, ViewKeysInfo and ViewMouseInfo are raised on the view
                    // model so their bound text is read again.
                    mvvm.OnPropertyChanged("ViewKeysInfo");
                    mvvm.OnPropertyChanged("ViewMouseInfo");
                }
            }
        }

        /// <summary>
        /// Moves the layer up one place in both the 3D and the 2D lists; a list that lacks the
        /// layer returns -1 from IndexOf and is skipped.
        /// </summary>
        private void MoveUp(LayerViewModel lvm)
        {
            try
            {
                var model = lvm.Parent.Model;
                var lm = lvm.LayerModel;
                int ix;
                ix = model.Layers3D.IndexOf(lm);
                // Index 0 is already the top. Example: index 2 is removed and reinserted at 1, in
                // the model list and the view-model list alike.
                if (ix != -1 && ix > 0)
                {
                    lvm.Parent.Model.Layers3D.RemoveAt(ix);
                    lvm.Parent.Model.Layers3D.Insert(ix - 1, lvm.LayerModel);
                    lvm.Parent.Layers3D.RemoveAt(ix);
                    lvm.Parent.Layers3D.Insert(ix - 1, lvm);
                }

                ix = model.Layers2D.IndexOf(lm);
                if (ix != -1 && ix > 0)
                {
                    lvm.Parent.Model.Layers2D.RemoveAt(ix);
                    lvm.Parent.Model.Layers2D.Insert(ix - 1, lvm.LayerModel);
                    lvm.Parent.Layers2D.RemoveAt(ix);
                    lvm.Parent.Layers2D.Insert(ix - 1, lvm);
                }
            }
            catch (Exception)
            {
                // Ignore ...
            }
        }

        /// <summary>
        /// Mirrors MoveUp, moving down one place in each list and opening its own DisableAutoApply
        /// scope; errors are swallowed.
        /// </summary>
        private void MoveDown(LayerViewModel lvm)
        {
            using (new DisableAutoApply(this, true))
            {
                try
                {
                    var model = lvm.Parent.Model;
                    var lm = lvm.LayerModel;
                    int ix;
                    ix = model.Layers3D.IndexOf(lm);
                    // The last index cannot move down. Example: with 3 layers, index 1 moves to 2,
                    // while index 2 fails the check against Count - 1 = 2.
                    if (ix != -1 && ix < lvm.Parent.Model.Layers3D.Count - 1)
                    {
                        lvm.Parent.Model.Layers3D.RemoveAt(ix);
                        lvm.Parent.Model.Layers3D.Insert(ix + 1, lvm.LayerModel);
                        lvm.Parent.Layers3D.RemoveAt(ix);
                        lvm.Parent.Layers3D.Insert(ix + 1, lvm);
                    }

                    ix = model.Layers2D.IndexOf(lm);
                    if (ix != -1 && ix < lvm.Parent.Model.Layers2D.Count - 1)
                    {
                        lvm.Parent.Model.Layers2D.RemoveAt(ix);
                        lvm.Parent.Model.Layers2D.Insert(ix + 1, lvm.LayerModel);
                        lvm.Parent.Layers2D.RemoveAt(ix);
                        lvm.Parent.Layers2D.Insert(ix + 1, lvm);
                    }
                }
                catch (Exception)
                {
                    // Ignore
                }
            }
        }

        private void MoveUp_OnClick(object sender, RoutedEventArgs e)
        {
            if (sender is MenuItem mi)
            {
                if (mi.DataContext is LayerViewModel lvm)
                {
                    // MoveUp opens no scope of its own, so this menu handler wraps it;
                    // MoveDown_OnClick relies on the scope inside MoveDown.
                    using (new DisableAutoApply(this, true))
                    {
                        MoveUp(lvm);
                    }
                }
            }
        }

        private void MoveDown_OnClick(object sender, RoutedEventArgs e)
        {
            if (sender is MenuItem mi)
            {
                if (mi.DataContext is LayerViewModel lvm)
                {
                    MoveDown(lvm);
                }
            }
        }

        private void ButtonSymbolPicker_OnClick(object sender, RoutedEventArgs e)
        {
            try
            {
        
                if ((sender as Button)?.DataContext is LayerViewModel lvm)
                {
                    // The current clause is combined with the layer's fill colour and size, quotes
                    // are doubled for the command string, and the text "Global " is removed before
                    // it seeds the symbol chooser.
                    string style = AddLayerHandler.ReplaceSymbolClause(lvm.LayerModel.Style.SymbolClause, lvm.LayerModel.Style.FillColor,
                        lvm.LayerModel.Style.SymbolSize);
                    style = style.Replace("\"", "\"\"").Trim(); ;
                    style = style.Replace("Global ", "");
                    string selectSymbol = "ChooseSymbol(\"" + style + "\")";
                    string s = _pro.EvalMapBasicCommandEx(selectSymbol,true);

                    

                    if (!string.IsNullOrEmpty(s))
                    {
                        // The returned clause is stored, then parsed into the separate style
                        // fields below.
                        lvm.LayerModel.Style.SymbolClause = s;
                        string shape = "";
                        string symbolKey = "";
                        string fillColour = "";
                        string symbolStyle = "";
                        // These starting values are passed by ref; any field the parser leaves
                        // unset keeps them, such as a size of 10 and a rotation of 0.
                        double symbolSize = 10;
                        double symbolRotation = 0;
                        bool customSymbol = false;
                        string customSymbolName = "";
                        var lineStyle = lvm.LayerModel.Style;
                        var imageSize = new System.Drawing.Size(0, 0);
                        AddLayerHandler.ParseSymbolClause(lineStyle.SymbolClause, ref symbolKey, ref shape, ref fillColour, ref symbolStyle, ref symbolSize,
                            ref symbolRotation, ref customSymbol, ref customSymbolName, ref imageSize);
                        // Every parsed part is copied onto the layer's style, so the style fields
                        // and the stored clause describe the same symbol.
                        lineStyle.CustomSymbolImageSize = imageSize;
                        lineStyle.CustomSymbolName = customSymbolName;
                        lineStyle.CustomSymbol = customSymbol;
                        lineStyle.SymbolShape = shape;
                        lineStyle.FillColor = fillColour;
                        lineStyle.SymbolSize = symbolSize;
                        lineStyle.SymbolRotation = symbolRotation;
                        lineStyle.SymbolStyle = symbolStyle;

                    }

               
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Properties.Resources.IDS_ADDIN_NAME);
            }
           
        }

        private void ButtonEditProperties_OnClick(object sender, RoutedEventArgs e)
        {
            if (sender is FrameworkElement btn)
            {
                if (btn.DataContext is LayerViewModel lvm)
                {
                    try
                    {
                        EditVariableDialog evDialog = new EditVariableDialog(lvm.LayerModel);
                        WindowInteropHelper h = new WindowInteropHelper(evDialog)
                        {
                            Owner = _pro.MainHwnd
                        };

                        ;
                        // Only a true dialog result replaces the layer's properties; the layer
                        // view model then rebuilds its property list and raises Properties.
                        if (evDialog.ShowDialog() == true)
                        {
                            lvm.LayerModel.Properties = evDialog.Properties;
                            lvm.RefreshProperties();
                            lvm.OnPropertyChanged(nameof(lvm.Properties));
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, Properties.Resources.IDS_ADDIN_NAME);
                    }
                }
            }
        }

        private void TextElement_OnGotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            if (sender is TextBox tb)
            {
                // Selecting the whole text on focus lets typing replace the value; marking the
                // event handled stops it travelling further.
                tb.SelectionStart = 0;
                tb.SelectionLength = tb.Text.Length;
                e.Handled = true;
            }
        }
        private void ExprButton_OnClick(object sender, RoutedEventArgs e)
        {
            if (sender is FrameworkElement fe)
            {
                if (fe.DataContext is PropertyViewModel pvm)
                {
                    try
                    {
                        
                        // The owning layer is the DataContext of the nearest ItemsControl
                        // ancestor. The hard cast throws when that context is another type, and
                        // the catch reports it in a message box.
                        var items = TeltaTro.RasterEngine.UI.Controls.MIRasterVisualTreeHelper.FindParent<ItemsControl>(fe);
                        LayerViewModel lvm = null;
                        if (items != null)
                        {
                            lvm = (LayerViewModel) items.DataContext;
                        }
                        // With no ancestor found, the dialog still opens with a null data source.
                        Dialogs.JavaScriptExpressionDialog ljavaScriptExpressionDialog = new Dialogs.JavaScriptExpressionDialog("f", "heightexpression")
                        {
                            Expression = pvm.Value.ToString(),
                            Datasource = lvm?.LayerModel?.PrimaryDatasource
                        };
                        WindowInteropHelper h = new WindowInteropHelper(ljavaScriptExpressionDialog)
                        {
                            Owner = _pro.MainHwnd
                        };


                        ljavaScriptExpressionDialog.Caption = Properties.Resources.JavaScriptExpression_Caption;
                        if (ljavaScriptExpressionDialog.ShowDialog() ?? false)
                        {
                            pvm.Value = ljavaScriptExpressionDialog.Expression;
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, Properties.Resources.IDS_ADDIN_NAME);
                    }

                }
            }
        }

        /// <summary>
        /// Same dialog flow, applied to the shape size scale expression.
        /// </summary>
        private void ButtonShapeScale_OnClick(object sender, RoutedEventArgs e)
        {
            if (sender is FrameworkElement btn)
            {
                if (btn.DataContext is LayerViewModel lvm)
                {
                    try
                    {
                        Dialogs.JavaScriptExpressionDialog ljavaScriptExpressionDialog = new Dialogs.JavaScriptExpressionDialog("f", "heightexpression")
                        {
                            Expression = lvm?.LayerModel.Style.SymbolSizeScale,
                            Datasource = lvm?.LayerModel?.PrimaryDatasource
                        };
                        WindowInteropHelper h = new WindowInteropHelper(ljavaScriptExpressionDialog)
                        {
                            Owner = _pro.MainHwnd
                        };
                    
                        ljavaScriptExpressionDialog.Caption = Properties.Resources.Shape_Scale_Label;
                        if (ljavaScriptExpressionDialog.ShowDialog() ?? false)
                        {
                            if (lvm != null && lvm.LayerModel != null)
                            {
                                lvm.LayerModel.Style.SymbolSizeScale = ljavaScriptExpressionDialog.Expression;

                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, Properties.Resources.IDS_ADDIN_NAME);
                    }
                }
            }
        }

        /// <summary>
        /// Same dialog flow, applied to the symbol translation expression.
        /// </summary>
        private void ButtonShapeTranslation_OnClick(object sender, RoutedEventArgs e)
        {
            if (sender is FrameworkElement btn)
            {
                if (btn.DataContext is LayerViewModel lvm)
                {
                    try
                    {
                        Dialogs.JavaScriptExpressionDialog ljavaScriptExpressionDialog = new Dialogs.JavaScriptExpressionDialog("f", "heightexpression")
                        {
                            Expression = lvm.LayerModel.Style.SymbolTranslation,
                            Datasource = lvm.LayerModel?.PrimaryDatasource
                        };
                        WindowInteropHelper h = new WindowInteropHelper(ljavaScriptExpressionDialog)
                        {
                            Owner = _pro.MainHwnd
                        };
                    
                        ljavaScriptExpressionDialog.Caption = Properties.Resources.Symbol_Translation_Label;
                        if (ljavaScriptExpressionDialog.ShowDialog() ?? false)
                        {
                            if (lvm.LayerModel != null)
                            {
                                lvm.LayerModel.Style.SymbolTranslation = ljavaScriptExpressionDialog.Expression;

                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, Properties.Resources.IDS_ADDIN_NAME);
                    }
                }
            }
        }

        private void ButtonSaveDefaults_OnClick(object sender, RoutedEventArgs e)
        {
            
        }
        /// <summary>
        /// Edit an elevation source.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonElevationSource_OnClick(object sender, RoutedEventArgs e)
        {
            if (sender is FrameworkElement btn)
            {
                if (btn.DataContext is LayerViewModel lvm)
                {
                    try
                    {
                        // Only layers that are elevation sources open the dialog, which gets the
                        // add-in's shared elevation source list and cache folder along with the
                        // source itself.
                        if (lvm.LayerModel is ElevationSource s)
                        {
                            ElevationSourceDialog esd = new ElevationSourceDialog(_pro, AlvoMex_Addin.Instance.ElevationSources, AlvoMex_Addin.ElevationSourcesCacheFolder, s, false, false)
                            {
                                
                            };
                            WindowInteropHelper h = new WindowInteropHelper(esd)
                            {
                                Owner = _pro.MainHwnd
                            };
                            esd.ShowDialog();
                        }
                        
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, Properties.Resources.IDS_ADDIN_NAME);
                    }

                }
            }
        }
    }
}
