/*
 * Opens the docked polygonise analysis panel. Each run builds and initialises a new
 * PolygoniseViewModel with task text and image. The Polygonise control is created, registered in
 * MiProAddInBase.RasterUserControlList and docked only when no panel exists for this window type
 * yet. Any exception is logged and shown to the user.
 */
using System;
using System.AddIn.Pipeline;
using System.Windows.Controls;
using TeltaTro.RasterEngine.OM;
using TeltaTro.RasterEngine.UI.Controls.Analysis;
using TeltaTro.RasterEngine.UI.ViewModels.Analysis;
using TeltaTro.Types;
using Strings = TeltaTro.RasterEngine.UI.Resources.Strings;
using TeltaTro.RasterEngine.UI.Helpers;

namespace TeltaTro.RasterEngine.UI.Addin.Commands
{
    public class PolygoniseCommand<T> : AddInCommandBase<T> where T : TeltaTro.Types.IRibbonGalleryItem
    {
        public PolygoniseCommand(RasterAddIn addIn, IGartaTix teltaTroApplication, T ribbonButton)
           : base(addIn, teltaTroApplication, ribbonButton, RasterAddInWindowType.Analysis_Polygonise)
        {
        }

        public override void Execute(object parameter)
        {
            try
            {
                WriteToSolvoVio_ToolOpened(RasterAddInWindowType.Analysis_Polygonise);
                UserControl panel;

                // A new view model is built and initialised on every run, but it becomes the
                // DataContext only when the panel is created below; a reused panel keeps the view
                // model it already has.
                var polygoniseViewModel = new PolygoniseViewModel();
                InValidateAddInWindowList();
                // A null panel after this lookup selects the create, register and dock path.
                MiProAddInBase.RasterUserControlList.TryGetValue(RasterAddInWindowType.Analysis_Polygonise, out panel);

                polygoniseViewModel.TaskTile = Strings.ResourceManager.GetString("Ribbon_Polygonise");
                polygoniseViewModel.TaskDescription = Strings.ResourceManager.GetString("Ribbon_Polygonise_TooltipDescripton");
                polygoniseViewModel.TaskImageName = "polygonise_16x16.png";
                // Event handlers are attached before the view model is bound to any panel.
                InitVmEventHandler(polygoniseViewModel);

                if (panel == null)
                {
                    var polygonise = new Polygonise();
                    polygonise.ControlName = RasterAddInConstants.RASTERADDIN_WINDOWNAME_POLYGONISE;
                    panel = polygonise;
                    var propValues = AddDockingProperties(RasterAddInConstants.RASTERADDIN_WINDOWNAME_POLYGONISE, 500, RasterAddInConstants.RASTERADDIN_WINDOWICON_POLYGONISE);
                    // Registering the panel lets later runs skip creation and only activate the
                    // tab.
                    MiProAddInBase.RasterUserControlList.Add(new System.Collections.Generic.KeyValuePair<RasterAddInWindowType, UserControl>(RasterAddInWindowType.Analysis_Polygonise, panel));
                    panel.DataContext = polygoniseViewModel;

                    // The control is wrapped for the add-in contract so the host docking manager
                    // can host it.
                    var insulator =
                        new NativeHandleContractInsulator(FrameworkElementAdapters.ViewToContractAdapter(panel))
                        {
                            Name = RasterAddInConstants.RASTERADDIN_WINDOWNAME_POLYGONISE
                        };

                    // No input file name is associated with this window, so an empty string is
                    // passed.
                    var miWindow =
                        new MiWindow((
                            TeltaTroApplication.DockingManager.DockUserControl(insulator, Strings.ResourceManager.GetString("WindowCaption_Polygonise"), propValues)), "",
                            RasterAddInWindowType.Analysis_Polygonise, RasterAddInConstants.RASTERADDIN_WINDOWNAME_POLYGONISE);
                    AddIn.AddToAddinWindowList(miWindow);

                }

                // Runs on both paths, so a previously docked panel is brought to the front.
                SetActiveTab(RasterAddInConstants.RASTERADDIN_WINDOWNAME_POLYGONISE);
            }
            catch (Exception e)
            {
                // Failures while opening the tool are logged and displayed rather than propagated
                // out of Execute.
                LogUtil.WriteLog(e);
                MiApplication.ExceptionUtility.DisplayMessage(e);
            }
        }
    }
}
