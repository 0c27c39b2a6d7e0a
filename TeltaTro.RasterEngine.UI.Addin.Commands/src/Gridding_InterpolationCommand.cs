/*
 * Opens the docked interpolation gridding panel in the same way as the assignment command, with
 * its own window type, caption, icon and task image. Each run builds a fresh GridCreationViewModel
 * from the opened vector files and the method type parsed from the parameter. The first run
 * creates and registers a GridCreationControl in MiProAddInBase.RasterUserControlList and docks
 * it; later runs find it there and rebind it. Only on that reuse path is ResetMethodType called on
 * the new view model. The run ends by activating the tab and invoking the multi-file input view,
 * forcing a layout pass if the view is unset.
 */
using System;
using System.AddIn.Pipeline;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using TeltaTro.RasterEngine.OM;
using TeltaTro.RasterEngine.UI.Controls;
using TeltaTro.RasterEngine.UI.ViewModels;
using TeltaTro.Types;
using Strings = TeltaTro.RasterEngine.UI.Resources.Strings;
using System.Collections.ObjectModel;
using TeltaTro.RasterEngine.UI.ViewModels.Gridding;

namespace TeltaTro.RasterEngine.UI.Addin.Commands
{
    public class Gridding_InterpolationCommand<T> : AddInCommandBase<T> where T : IRibbonGalleryItem
    {
        public Gridding_InterpolationCommand(RasterAddIn addIn, IGartaTix teltaTroApplication, T ribbonButton)
          : base(addIn, teltaTroApplication, ribbonButton, RasterAddInWindowType.Gridding_Interpolation)
        {
        }

        public override void Execute(object parameter)
        {
            WriteToSolvoVio_ToolOpened(RasterAddInWindowType.Gridding_Interpolation);
            UserControl addInPanel = null;
            InValidateAddInWindowList();
            IMiDataSource currentActiveWindow = MiUtility.Instance.CurrentActiveWindow;
            var activeVectorFileName = AddInRibbon.GetActiveVectorFileName();
            // The names are copied into a new collection that becomes the view model's own list of
            // opened files.
            ObservableCollection<string> openedFileNames = new ObservableCollection<string>(OpenedVectorFileNames);

            // A null result means this window has not been created yet and selects the docking
            // branch.
            MiProAddInBase.RasterUserControlList.TryGetValue(RasterAddInWindowType.Gridding_Interpolation, out addInPanel);
            // The initial value is replaced by TryParse, which on failure writes the enum's
            // default, so the method type depends only on the parameter text. The parameter must
            // be non-null because ToString is called on it.
            GridCreationMethodTypes gridCreationMethodTypes = GridCreationMethodTypes.AssignmentExpression;
            Enum.TryParse(parameter.ToString(), out gridCreationMethodTypes);
            // The enum name plus Details forms the help key; for example, a method named
            // AssignmentExpression gives AssignmentExpressionDetails.
            var griddingVm =
                new GridCreationViewModel(openedFileNames,
                    gridCreationMethodTypes, true, GriddingOptionFilterHelper.GetHelpTopicId(gridCreationMethodTypes + "Details")) { OpenedFileNames = openedFileNames };

            // Input preselection happens only when an active vector file name is available.
            if (!string.IsNullOrEmpty(activeVectorFileName))
            {
                griddingVm.SelectInputGridItem(activeVectorFileName);
            }
            griddingVm.AddIn = AddIn;
            InitializeTaskManager(griddingVm, "CreateRasterMenu_Group_Interpolation", "Ribbon_Gridding_TooltipDescription", "Raster_Interpolate_group16x16.png");

            AttachCommandForShowOutput(griddingVm);
            if (addInPanel == null)
            {
                var griddingContainer = new GridCreationControl();
                griddingContainer.ControlName = RasterAddInConstants.RASTERADDIN_WINDOWNAME_GRIDDING_INTERPOLATION;
                addInPanel = griddingContainer;
                List<KeyValuePair<string, string>> propValues = AddDockingProperties(RasterAddInConstants.RASTERADDIN_WINDOWNAME_GRIDDING_INTERPOLATION, 500,
                    RasterAddInConstants.RASTERADDIN_WINDOWICON_GRIDDING_INTERPOLATION);

                // This entry is what lets later runs reuse the panel instead of docking another
                // one.
                MiProAddInBase.RasterUserControlList.Add(new KeyValuePair<RasterAddInWindowType, UserControl>(RasterAddInWindowType.Gridding_Interpolation,
                    addInPanel));
                addInPanel.DataContext = griddingVm;
                UserControlDataContext = griddingVm;
                // The control is adapted to an add-in contract and insulated so the host docking
                // manager can place it across the add-in boundary.
                var insulator =
                    new NativeHandleContractInsulator(FrameworkElementAdapters.ViewToContractAdapter(addInPanel))
                    {
                        Name = RasterAddInConstants.RASTERADDIN_WINDOWNAME_GRIDDING_INTERPOLATION
                    };
                var miWindow = new MiWindow((
                        TeltaTroApplication.DockingManager.DockUserControl(insulator, Strings.ResourceManager.GetString("CreateRasterMenu_Group_Interpolation"), propValues)), activeVectorFileName,
                        RasterAddInWindowType.Gridding_Interpolation, RasterAddInConstants.RASTERADDIN_WINDOWNAME_GRIDDING_INTERPOLATION);
                AddIn.AddToAddinWindowList(miWindow);
            }
            else
            {
                ((((addInPanel as GridCreationControl)._propertyGrid.Parent as FrameworkElement).Parent as FrameworkElement).Parent as RasterContainer).FooterVisibility = Visibility.Visible;
                // Only reused panels have the parsed method type reapplied, before the new view
                // model replaces the old DataContext.
                griddingVm.ResetMethodType(gridCreationMethodTypes);
                addInPanel.DataContext = griddingVm;
                UserControlDataContext = griddingVm;
            }

            SetActiveTab(RasterAddInConstants.RASTERADDIN_WINDOWNAME_GRIDDING_INTERPOLATION);

            // The input view is used unconditionally below, so a layout pass is forced first when
            // it is still null.
            if (griddingVm.MultiInputFileUpload.MultiFileGriddingInputView == null)
            {
                addInPanel.UpdateLayout();
            }

            griddingVm.MultiInputFileUpload.MultiFileGriddingInputView.CallActionInView();
        }
    }
}
