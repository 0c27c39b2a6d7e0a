/*
 * Selects a custom map tool by its integer parameter and reports whether that tool can run.
 * Execute hands the integer and the shared command controller to SetCurrentCustomTool. CanExecute
 * looks the integer up in the add-in tool button enumeration and decides in order: MapBasic draw
 * mode first, then a MapBasicRunMenuCommand's own check, then the entry's Enabled flag with its
 * command. Each decided result is stored in both e.CanExecute and Enabled.
 */
using TeltaTro.Constants;
using TeltaTro.Types;
using GartaTix;
using System.Windows;
using System.Windows.Input;
namespace TeltaTro.Commands
{
    [System.Serializable]
    public class CustomMapBasicToolButtonCommand : MapBasicCommand
    {
        public CustomMapBasicToolButtonCommand() :base("", "CustomToolButtonCommand", "", null)
        {
            CommandId = 8993;
        }

        public CustomMapBasicToolButtonCommand(string name, InputGestureCollection inputGestureCollection) : base("", name, "", inputGestureCollection)
        {
            CommandId = 8993;
        }


        public override void Execute(object sender, ExecutedRoutedEventArgs e)
        {
            // Non-int or missing parameters leave the current tool unchanged.
            if (e.Parameter is not int parameter)
            {
                return;
            }
            // The `as` cast passes null when the controller is not an ICoreController.
            TeltaTroInternal.SetCurrentCustomTool(parameter, MapBasicCommand.CommandController as ICoreController);
        }

        public override bool CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            if (e.Parameter is not int parameter || MapBasicCommand.CommandController == null)
            {
                // These early exits leave e.CanExecute and Enabled at their previous values.
                return false;
            }

            // Note: disabled commands do not appear in this enumeration.  i.e. TryGetToolButtonValue will always return false.
            if (!AddInControlsEnumerator.Instance.TryGetToolButtonValue(parameter, out ToolButtonCommandParameter commandInfo))
            {
                return false;
            }

            // Tools drawn in MapBasic mode are enabled without consulting their command.
            if (ConstantsC.DrawModeMapbasic() == TeltaTroControlCustomProperties.GetDrawMode(commandInfo.Control))
            {
                Enabled = e.CanExecute = true;
                return e.CanExecute;
            }

            if ((commandInfo.Command is MapBasicRunMenuCommand mapBasicRunMenuCommand))
            {
                Enabled = e.CanExecute = mapBasicRunMenuCommand.CanExecute(commandInfo.CommandParameter, commandInfo.Control);
            }
            else
            {
                // A disabled entry never reaches Command.CanExecute, and with a null command only
                // the flag counts.
                e.CanExecute = commandInfo.Enabled;
                if (e.CanExecute && commandInfo.Command != null)
                {
                    e.CanExecute = commandInfo.Command.CanExecute(commandInfo.CommandParameter);
                }
                Enabled = e.CanExecute;
            }

            return e.CanExecute;
        }
    }
}
