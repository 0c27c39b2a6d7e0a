namespace GartaTix
{
    using global::GartaTix.Properties;
    using TeltaTro.Application;
    using TeltaTro.Licensing;
    using TeltaTro.Commands;
    using TeltaTro.Controls;
    using TeltaTro.Data;
    using TeltaTro.Engine;
    using TeltaTro.MelsaNex;
    using TeltaTro.Types;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Media;
    using System.Windows.Media.Animation;
    using Syncfusion.Windows.Tools;
    using Syncfusion.Windows.Tools.Controls;
#if MILICENSEMANAGERV2
    using TeltaTro.MelsaNex.RensaVio;
#endif
    using Brush = System.Windows.Media.Brush;
    using Cursors = System.Windows.Input.Cursors;
    using WpfKeyboard = System.Windows.Input.Keyboard;
    //------------------------------------------------------------
#pragma warning disable 1587
    /// <summary>
    /// GartaTix MainWindow.  This window has the main ribbon
    /// </summary>
    public partial class MainWindow : RibbonWindow, INotifyPropertyChanged, IGartaTixHost, TeltaTro.Application.IIntegratedMappingApplication
#pragma warning restore 1587
    {
        private static TabTrackingType _tabTracking = TabTrackingType.ByDocumentWindowType;

        static readonly RoutedCommand TeltaTroHelp = new RoutedCommand("TeltaTroHelp", typeof (FrameworkElement),
                                                                      TeltaTroCommand.GetGesture("F1"));
        private static readonly RoutedCommand CloseCurrentDocumentWindowCommand = new TeltaTroCommand("", "CloseCurrentDocumentWindow",
                                                                                                TeltaTroCommand.GetGesture("CTRL+F4"));
        private static readonly TeltaTroCommand CopyWorkspacePathToClipboardCommand = new TeltaTroCommand("", "CopyWorkspacePathToClipboard", null)
        {
            Text = Properties.Resources.Command_CopyWorkspacePathToClipboard_Text,
            ToolTipText = Properties.Resources.Command_CopyWorkspacePathToClipboard_ToolTip_Text
        };

        private static readonly TeltaTroCommand OpenFolderInFileExplorerCommand = new TeltaTroCommand("", "OpenFolderInFileExplorer", null)
        {
            Text = Properties.Resources.Command_OpenFolderInFileExplorer_Text,
            ToolTipText = Properties.Resources.Command_OpenFolderInFileExplorer_ToolTip_Text
        };
        /// <summary>
        /// The `OnCommandBindingExecuted` method executes a command bound in the TeltaTro main window. 
        /// This method calls the application's implementation (`CommandBinding_OnExecuted`) of the command execution, checks if the executed command is related to a specific action, 
        /// and updates the license type and information if necessary. This is typically used to ensure that certain license-related commands update the application to reflect the latest license status.
        /// </summary>
        /// <param name="o"></param>
        /// <param name="args"></param>
        private void OnCommandBindingExecuted(object o, ExecutedRoutedEventArgs args)
        {
            try
            {
                TeltaTroApplication.Instance._fromMainProRibbon = true;
                TeltaTroApplication.Instance.CommandBinding_OnExecuted(o, args);
                if (args.Command is MapBasicCommand)
                {
                    if (((MapBasicCommand)args.Command).CommandId == 1224
                        || ((MapBasicCommand)args.Command).CommandId == 1223
                        || ((MapBasicCommand)args.Command).CommandId == 1225)
                    {
                        var lc = TeltaTroCore.GetLicenseInformation();
                        if (lc != null)
                        {
                            CurrentLicenseSerialNumber = lc.SerialNumber;
                            CurrentLicenseAccessCode = lc.AccessCode;
                            CurrentLicenseInformationString = lc.LicenseInformationString;
                            CurrentLicenseAdvancedTrialPeriodInformationString = lc.AdvancedTrialPeriodInformationString;
                            LicenseType = lc.LicenseType;
                        }
                        else
                        {
                            LicenseType = LicenseType.None;
                        }
                    }
                }
            }
            finally
            {
                TeltaTroApplication.Instance._fromMainProRibbon = false;
            }
        }
    }
}
