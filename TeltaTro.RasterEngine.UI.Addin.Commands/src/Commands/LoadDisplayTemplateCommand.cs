/*
 * A ribbon command that asks for an XML display template and applies it through the
 * DisplaySettingsViewModel passed as the command parameter. It is enabled only while the add-in
 * ribbon reports an active file name. The base class is given the DisplaySettings window type. Any
 * exception from the dialog or from applying the template is logged and shown to the user rather
 * than propagated.
 */
using System;
using Microsoft.Win32;
using TeltaTro.RasterEngine.OM;
using TeltaTro.RasterEngine.UI.Helpers;
using TeltaTro.RasterEngine.UI.ViewModels.Styles;
using TeltaTro.Types;
using Strings = TeltaTro.RasterEngine.UI.Resources.Strings;

namespace TeltaTro.RasterEngine.UI.Addin.Commands
{
    /// <summary>
    /// Asks for a display template file and applies it to the active raster through the display-settings view
    /// model (the command parameter).
    /// </summary>
    public class LoadDisplayTemplateCommand<T> : AddInCommandBase<T> where T : IRibbonButtonControl
    {
        public LoadDisplayTemplateCommand(RasterAddIn addIn, IGartaTix teltaTroApplication, T ribbonButton)
            : base(addIn, teltaTroApplication, ribbonButton, RasterAddInWindowType.DisplaySettings)
        {
        }

        public override bool CanExecute(object parameter)
        {
            return !string.IsNullOrEmpty(AddInRibbon.GetActiveFileName());
        }

        public override void Execute(object parameter)
        {
            // A null parameter, or one of another type, makes Execute return silently without
            // opening the dialog.
            var viewModel = parameter as DisplaySettingsViewModel;
            if (viewModel == null)
                return;
            try
            {
                var dialog = new OpenFileDialog
                {
                    Title = Strings.ResourceManager.GetString("Ribbon_LoadDisplaySettings_TooltipText"),
                    Filter = "Display template (*.xml)|*.xml",
                    CheckFileExists = true
                };
                // ShowDialog returns bool?, so both Cancel (false) and null skip ApplyTemplate.
                if (dialog.ShowDialog() == true)
                    viewModel.ApplyTemplate(dialog.FileName);
            }
            catch (Exception ex)
            {
                LogUtil.WriteLog(ex);
                MiApplication.ExceptionUtility.DisplayMessage(ex);
            }
        }
    }
}
