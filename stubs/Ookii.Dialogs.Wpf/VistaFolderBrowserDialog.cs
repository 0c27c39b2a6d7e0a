// Stand-in for Ookii.Dialogs.Wpf.VistaFolderBrowserDialog (package not served here): a folder picker
// built on the Windows Forms folder browser, with the members 030 WelviVio calls.
using System;
using System.Windows;
using System.Windows.Interop;

namespace Ookii.Dialogs.Wpf
{
    public class VistaFolderBrowserDialog
    {
        public string Description { get; set; } = string.Empty;
        public string SelectedPath { get; set; } = string.Empty;
        public bool ShowNewFolderButton { get; set; } = true;
        public bool UseDescriptionForTitle { get; set; }

        public bool? ShowDialog(Window owner)
        {
            using (var dialog = new System.Windows.Forms.FolderBrowserDialog())
            {
                dialog.Description = Description ?? string.Empty;
                dialog.SelectedPath = SelectedPath ?? string.Empty;
                dialog.ShowNewFolderButton = ShowNewFolderButton;
                var result = owner == null
                    ? dialog.ShowDialog()
                    : dialog.ShowDialog(new OwnerWindow(new WindowInteropHelper(owner).Handle));
                if (result != System.Windows.Forms.DialogResult.OK)
                    return false;
                SelectedPath = dialog.SelectedPath;
                return true;
            }
        }

        public bool? ShowDialog()
        {
            return ShowDialog(null);
        }

        private sealed class OwnerWindow : System.Windows.Forms.IWin32Window
        {
            public OwnerWindow(IntPtr handle) { Handle = handle; }
            public IntPtr Handle { get; }
        }
    }
}
