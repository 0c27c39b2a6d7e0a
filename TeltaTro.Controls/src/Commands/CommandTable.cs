using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using TeltaTro.Controls.Controls.SyntaxEditorControl;
using TeltaTro.Controls.Properties;
using TeltaTro.MelsaNex.RensaVio;
using TeltaTro.MelsaNex.SolvoVio;

namespace TeltaTro.Commands
{
    /// <summary>
    /// Makes the commands of the static command tables: a host command per enum id, named after the id,
    /// with label, tooltips, disabled text, menu texts and key gesture of its Command_{Name}_* resources.
    /// </summary>
    internal static class CommandTable
    {
        /// <summary>
        /// The icon given to table commands; the shell's ribbon puts its own images on its buttons.
        /// </summary>
        internal const string SmallIconPath = "pack://application:,,,/TeltaTro.StyleResources;component/Images/Commands/command_16x16.png";
        internal const string LargeIconPath = "pack://application:,,,/TeltaTro.StyleResources;component/Images/Commands/command_32x32.png";

        internal static MapBasicRunMenuCommand Create(Enum id, string categoryKey)
        {
            string name = id.ToString();
            var command = new MapBasicRunMenuCommand(Convert.ToInt32(id), name, TeltaTroCommand.GetGesture(TeltaTroCommand.GetResourceString(name, "KeyGesture")));
            return Describe(command, categoryKey);
        }

        internal static T Describe<T>(T command, string categoryKey) where T : TeltaTroCommand
        {
            string name = command.Name;
            if (command.InputGestures.Count == 0)
            {
                foreach (InputGesture gesture in TeltaTroCommand.GetGesture(TeltaTroCommand.GetResourceString(name, "KeyGesture")))
                {
                    command.InputGestures.Add(gesture);
                }
            }
            command.Text = TeltaTroCommand.GetResourceString(name, "Label") ?? TeltaTroCommand.GetResourceString(name, "Text") ?? name;
            command.ToolTipDescription = TeltaTroCommand.GetResourceString(name, "ToolTip_Description") ?? command.Text;
            command.ToolTipText = TeltaTroCommand.GetResourceString(name, "ToolTip_Text");
            command.ToolTipDisabledText = TeltaTroCommand.GetResourceString(name, "ToolTip_DisabledText");
            string menuText = TeltaTroCommand.GetResourceString(name, "MenuItemText") ?? TeltaTroCommand.GetResourceString(name, "MenuText");
            if (menuText != null)
            {
                command.MenuItemText = menuText;
            }
            command.MenuItemToggleText = TeltaTroCommand.GetResourceString(name, "MenuItemToggleText");
            command.SmallIcon = SmallIconPath;
            command.LargeIcon = LargeIconPath;
            command.Category = GartaTixResourceManager.GetOverrideString(categoryKey);
            command.CreateScreenTip();
            return command;
        }
    }

    public static partial class ApplicationCommands
    {
        /// <summary>Runs the current line (or selection) of a MapBasic editor.</summary>
        public static readonly MapBasicCommand RunCurrentMapBasic = CommandTable.Describe(new RunCurrentMapBasicCommand(), CategoryKey);

        /// <summary>Clears the contents of an editor.</summary>
        public static readonly MapBasicCommand ClearEditContents = CommandTable.Describe(new ClearEditContentsCommand(), CategoryKey);

        /// <summary>Saves the contents of an editor to a file.</summary>
        public static readonly MapBasicCommand SaveEditContents = CommandTable.Describe(new SaveEditContentsCommand(), CategoryKey);
    }

    /// <summary>
    /// Base of the editor commands: they act on the RichTextBox whose command binding runs them.
    /// </summary>
    public abstract class EditContentsCommand : MapBasicCommand
    {
        protected EditContentsCommand(string name)
            : base(string.Empty, name, string.Empty, typeof(ApplicationCommands), null)
        {
        }

        protected static RichTextBox EditorOf(object sender, RoutedEventArgs e)
        {
            return sender as RichTextBox ?? e?.Source as RichTextBox;
        }

        /// <summary>Enabled while the editor holds text.</summary>
        public override bool CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            var editor = EditorOf(sender, e);
            bool canExecute = editor != null && !string.IsNullOrWhiteSpace(editor.Text());
            if (e != null)
            {
                e.CanExecute = canExecute;
            }
            return canExecute;
        }
    }

    /// <summary>
    /// Runs the selection of a MapBasic editor, or its current line, through the command controller.
    /// </summary>
    public class RunCurrentMapBasicCommand : EditContentsCommand
    {
        public RunCurrentMapBasicCommand() : base("RunCurrentMapBasic")
        {
        }

        public override bool CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            return CommandController != null && base.CanExecute(sender, e);
        }

        public override void Execute(object sender, ExecutedRoutedEventArgs e)
        {
            var editor = EditorOf(sender, e);
            if (editor == null || CommandController == null)
            {
                return;
            }
            var commandText = editor.Selection.Text.Trim();
            if (commandText.Length == 0)
            {
                commandText = editor.GetCurrentLineText().Trim();
            }
            if (commandText.Length != 0)
            {
                CommandController.RunMapBasicCommand(commandText, true, false);
                UsageLogger.LogCommandEvent("mapbasic", commandText, null);
            }
        }
    }

    /// <summary>
    /// Clears a MapBasic editor.
    /// </summary>
    public class ClearEditContentsCommand : EditContentsCommand
    {
        public ClearEditContentsCommand() : base("ClearEditContents")
        {
        }

        public override void Execute(object sender, ExecutedRoutedEventArgs e)
        {
            EditorOf(sender, e)?.Document.Blocks.Clear();
        }
    }

    /// <summary>
    /// Saves the text of a MapBasic editor to a file the user picks.
    /// </summary>
    public class SaveEditContentsCommand : EditContentsCommand
    {
        public SaveEditContentsCommand() : base("SaveEditContents")
        {
        }

        public override void Execute(object sender, ExecutedRoutedEventArgs e)
        {
            var editor = EditorOf(sender, e);
            if (editor == null)
            {
                return;
            }
            var dialog = new Microsoft.Win32.SaveFileDialog { DefaultExt = ".mb", Filter = "MapBasic (*.mb)|*.mb|Text (*.txt)|*.txt|All files (*.*)|*.*" };
            if (dialog.ShowDialog(Window.GetWindow(editor)) == true)
            {
                File.WriteAllText(dialog.FileName, editor.Text());
            }
        }
    }

    /// <summary>
    /// The commands that open the preference windows of the tool windows (Explorer, Task Manager,
    /// Window List).
    /// </summary>
    public static partial class PreferenceCommands
    {
        private const string CategoryKey = "Command_Category_PreferenceCommands";

        public static readonly MapBasicCommand ExplorerPreferences = CommandTable.Describe(new ExplorerPreferencesCommand("ExplorerPreferences", null), CategoryKey);

        public static readonly MapBasicCommand TaskManagerPreferences = CommandTable.Describe(new TaskManagerPreferencesCommand("TaskManagerPreferences", null), CategoryKey);

        public static readonly MapBasicCommand WindowListPreferences = CommandTable.Describe(new WindowListPreferencesCommand("WindowListPreferences", null), CategoryKey);
    }

    public static partial class WebServicesCommands
    {
        /// <summary>Opens the sign-in of the commerce cloud.</summary>
        public static readonly OpenCommerceCloudDialog OpenLoginDialog = new OpenCommerceCloudDialog(false);

        /// <summary>Opens the sign-up of the commerce cloud.</summary>
        public static readonly OpenCommerceCloudDialog OpenSignUpDialog = new OpenCommerceCloudDialog(true);
    }

    /// <summary>
    /// The commands of the system information links of the resource bar.
    /// </summary>
    public class SystemInfoCommands
    {
        /// <summary>The text of the version of the running core, or empty without a core.</summary>
        public string VersionString => (MapBasicCommand.CommandController as GartaTix.ICoreController)?.GetVersionDisplayString() ?? string.Empty;
    }

    /// <summary>
    /// Signs the user out of the commerce cloud.
    /// </summary>
    public class CommerceCloudLogout : SimpleCommandBase
    {
        public CommerceCloudLogout()
        {
            Name = "CommerceCloudLogout";
        }

        public override bool CanExecute(object parameter)
        {
            return true;
        }

        public override void Execute(object parameter)
        {
            CommerceCloudUserInfo.Logout();
        }
    }

    /// <summary>
    /// Opens the sign-in (or, for sign-up, the sign-up page) of the commerce cloud.
    /// </summary>
    public class OpenCommerceCloudDialog : SimpleCommandBase
    {
        private readonly bool _signUp;

        public OpenCommerceCloudDialog(bool signUp)
        {
            _signUp = signUp;
            Name = signUp ? "CommerceCloudSignUp" : "CommerceCloudLogin";
        }

        public override bool CanExecute(object parameter)
        {
            return true;
        }

        public override void Execute(object parameter)
        {
            if (_signUp)
            {
                CommerceCloudUserInfo.SignUp();
                return;
            }

            var window = System.Windows.Application.Current?.MainWindow;
            IntPtr handle = window != null ? new System.Windows.Interop.WindowInteropHelper(window).Handle : IntPtr.Zero;
            CommerceCloudUserInfo.Login(handle);
        }
    }
}
