/*
 * Opens the docked assignment gridding panel. Each run builds a fresh GridCreationViewModel from
 * the opened vector files and from the method type named by the command parameter. On the first
 * run it creates, registers and docks a GridCreationControl; on later runs it rebinds the control
 * already registered. MiProAddInBase.RasterUserControlList is the shared registry, keyed by window
 * type, that decides which path is taken. After the tab is activated, the view model's multi-file
 * input view is invoked, with a layout pass forced first if that view is not yet set.
 */
using TeltaTro.RasterEngine.OM;
using TeltaTro.RasterEngine.UI.Controls;
using TeltaTro.RasterEngine.UI.ViewModels;
using TeltaTro.Types;
using System;
using System.AddIn.Pipeline;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Strings = TeltaTro.RasterEngine.UI.Resources.Strings;
using System.Collections.ObjectModel;
using TeltaTro.RasterEngine.UI.ViewModels.Gridding;

namespace TeltaTro.RasterEngine.UI.Addin.Commands
{
    public class Gridding_AssignmentCommand<T> : AddInCommandBase<T> where T : IRibbonGalleryItem
    {
        public Gridding_AssignmentCommand(RasterAddIn addIn, IGartaTix teltaTroApplication, T ribbonButton)
           : base(addIn, teltaTroApplication, ribbonButton, RasterAddInWindowType.Gridding_Assignment)
        {
        }

        public override void Execute(object parameter)
        {
            WriteToSolvoVio_ToolOpened(RasterAddInWindowType.Gridding_Assignment);
            UserControl addInPanel = null;
            InValidateAddInWindowList();
            IMiDataSource currentActiveWindow = MiUtility.Instance.CurrentActiveWindow;
            var activeVectorFileName = AddInRibbon.GetActiveVectorFileName();
            // The ObservableCollection constructor copies the names, so the view model gets its
            // own list rather than the OpenedVectorFileNames sequence itself.
            ObservableCollection<string> openedFileNames = new ObservableCollection<string>(OpenedVectorFileNames);

            // Leaves addInPanel null when no panel is registered for this window type yet, which
            // selects the create-and-dock branch below.
            MiProAddInBase.RasterUserControlList.TryGetValue(RasterAddInWindowType.Gridding_Assignment, out addInPanel);
            GridCreationMethodTypes gridCreationMethodTypes = GridCreationMethodTypes.AssignmentExpression;
            // TryParse writes the variable whether or not it succeeds, so the initial value is
            // replaced and a failed parse leaves the enum's default. The parameter must not be
            // null because ToString is called on it.
            Enum.TryParse(parameter.ToString(), out gridCreationMethodTypes);
            // Adding a string to the enum uses its name, so AssignmentExpression gives the help
            // topic key AssignmentExpressionDetails.
            var griddingVm =
                new GridCreationViewModel(openedFileNames,
                    gridCreationMethodTypes, true, GriddingOptionFilterHelper.GetHelpTopicId(gridCreationMethodTypes + "Details")) { OpenedFileNames = openedFileNames };

            // The active vector file is preselected as input only when there is one.
            if (!string.IsNullOrEmpty(activeVectorFileName))
            {
                griddingVm.SelectInputGridItem(activeVectorFileName);
            }
            griddingVm.AddIn = AddIn;
            InitializeTaskManager(griddingVm, "CreateRasterMenu_Group_Assignment", "Ribbon_Gridding_TooltipDescription", "Raster_Assignment_group_16x16.png");

            AttachCommandForShowOutput(griddingVm);
            if (addInPanel == null)
            {
                var griddingContainer = new GridCreationControl();
                griddingContainer.ControlName = RasterAddInConstants.RASTERADDIN_WINDOWNAME_GRIDDING_ASSIGNMENT;
                addInPanel = griddingContainer;
                List<KeyValuePair<string, string>> propValues = AddDockingProperties(RasterAddInConstants.RASTERADDIN_WINDOWNAME_GRIDDING_ASSIGNMENT, 500,
                    RasterAddInConstants.RASTERADDIN_WINDOWICON_GRIDDING_ASSIGNMENT);

                // Registering the panel here lets later runs find it through TryGetValue and skip
                // creating and docking it again.
                MiProAddInBase.RasterUserControlList.Add(new KeyValuePair<RasterAddInWindowType, UserControl>(RasterAddInWindowType.Gridding_Assignment,
                    addInPanel));
                addInPanel.DataContext = griddingVm;
                UserControlDataContext = griddingVm;
                // The WPF control is wrapped in a contract adapter and a native handle insulator
                // so the host's docking manager can dock it across the add-in boundary.
                var insulator =
                    new NativeHandleContractInsulator(FrameworkElementAdapters.ViewToContractAdapter(addInPanel))
                    {
                        Name = RasterAddInConstants.RASTERADDIN_WINDOWNAME_GRIDDING_ASSIGNMENT
                    };
                var miWindow = new MiWindow((
                        TeltaTroApplication.DockingManager.DockUserControl(insulator, Strings.ResourceManager.GetString("CreateRasterMenu_Group_Assignment"), propValues)), activeVectorFileName,
                        RasterAddInWindowType.Gridding_Assignment, RasterAddInConstants.RASTERADDIN_WINDOWNAME_GRIDDING_ASSIGNMENT);
                AddIn.AddToAddinWindowList(miWindow);
            }
            else
            {
                ((((addInPanel as GridCreationControl)._propertyGrid.Parent as FrameworkElement).Parent as FrameworkElement).Parent as RasterContainer).FooterVisibility = Visibility.Visible;
                // On reuse, the footer of the enclosing RasterContainer is made visible again and
                // the new view model replaces the previous DataContext.
                addInPanel.DataContext = griddingVm;
                UserControlDataContext = griddingVm;
            }

            SetActiveTab(RasterAddInConstants.RASTERADDIN_WINDOWNAME_GRIDDING_ASSIGNMENT);

            // The call below dereferences the input view, so when it is not set yet a synchronous
            // layout pass is forced on the panel first.
            if (griddingVm.MultiInputFileUpload.MultiFileGriddingInputView == null)
            {
                addInPanel.UpdateLayout();
            }
            griddingVm.MultiInputFileUpload.MultiFileGriddingInputView.CallActionInView();
        }
    }
}
