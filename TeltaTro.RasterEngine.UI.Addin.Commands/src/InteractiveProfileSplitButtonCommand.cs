/*
 * Ribbon split-button command that makes the interactive cross-section tool the current map tool.
 * It looks up the child control named InteractiveCrossSection and passes its tool button id to the
 * host.
 */
using System.Linq;
using System.Windows;
using TeltaTro.RasterEngine.OM;
using TeltaTro.RasterEngine.UI.ViewModels;
using TeltaTro.Types;
using Strings = TeltaTro.RasterEngine.UI.Resources.Strings;

namespace TeltaTro.RasterEngine.UI.Addin.Commands
{
    public class InteractiveProfileSplitButtonCommand<T> : AddInCommandBase<T>
       where T : TeltaTro.Types.IRibbonSplitControl
    {
        public InteractiveProfileSplitButtonCommand(RasterAddIn addIn, IGartaTix teltaTroApplication, T ribbonButton)
           : base(addIn, teltaTroApplication, ribbonButton, 0)
        {
            RasterToolButtonEnableBehavior.Instance.AddRibbonButton(RibbonButton);
        }

        public override bool CanExecute(object parameter)
        {
            return true;
        }

        public override void Execute(object parameter)
        {
            // need to set Interactive profile button to the selected tool
            var interactiveOption = ((IControlGroup)RibbonButton).Controls.Where(control => ((IControl)control).Name.Equals("InteractiveCrossSection")).Cast<IRibbonToolButtonControl>().FirstOrDefault();

            // When no matching child exists, the current tool is left unchanged.
            if (interactiveOption != null)
            {
                
                TeltaTroApplication.SetCurrentCustomTool(interactiveOption.ToolButtonId);
            }
        }
    }
}
