/*
 * A ribbon command that runs a fixed menu command string through RunMapBasicCommand. It is enabled
 * only when GlobalRasterList holds at least one item whose RasterImageType is not Vector.
 */
using System.Linq;
using TeltaTro.RasterEngine.OM;
using TeltaTro.Types;
using TeltaTro.RasterEngine.UI.ViewModels;

namespace TeltaTro.RasterEngine.UI.Addin.Commands
{
    public class RasterControlPointCommand<T> : AddInCommandBase<T> where T: IRibbonButtonControl
    {
        public RasterControlPointCommand(RasterAddIn addIn, IGartaTix teltaTroApplication , T ribbonButton)
            :base(addIn,teltaTroApplication,ribbonButton, RasterAddInWindowType.Controlpoint)
        {
        }

        public override void Execute(object parameter)
        {
            string command = "Run menu command 413";
            MiApplication.MiApp.RunMapBasicCommand(command, true);
        }

        public override bool CanExecute(object parameter)
        {
            bool result = true;
            // A null list makes the ?. expression null, and null != true disables the command. An
            // empty list, or one holding only vector items, also disables it.
            if (ViewModels.CommonVM.GlobalRasterContainer.GlobalRasterList?.Any(x => x.RasterImageType != Models.RasterItemType.Vector) != true)
                result = false;
            return result;
        }
    }
}
