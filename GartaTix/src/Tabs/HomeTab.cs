/*
 * Builds a home tab that handles the recover-windows command, marks itself as untracked and
 * disposes its file-open gallery split button. A static default height for the tool manager popup
 * is parsed once from a resource string and cached.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Input;
using TeltaTro.Commands;
using TeltaTro.Controls;
using TeltaTro.Types;
using GartaTix.Properties;
using Syncfusion.Windows.Shared;
using Syncfusion.Windows.Tools.Controls;

namespace GartaTix.Tabs
{
    /// <summary>
    /// Interaction logic for HomeTab.xaml
    /// </summary>
    public partial class HomeTab : TabBase
    {
        private static double? _defaultToolManagerHeight;
        private bool _disposed;

        public static double DefaultToolManagerHeight
        {
            get
            {
                if (!_defaultToolManagerHeight.HasValue)
                {
                    double height;
                    // If the resource text is not a number, 350.0 is used. Either way the result
                    // is stored, so the parse runs only on first access.
                    _defaultToolManagerHeight = double.TryParse(TeltaTro.Controls.Properties.Resources.ToolManager_Popup_DefaultHeight, out height) ? height : 350.0;
                }
                return _defaultToolManagerHeight.Value;
            }
        }

        public HomeTab()
            : this(false)
        {
        }

        public HomeTab(bool initBinding)
        {
            InitBinding = initBinding;

            InitializeComponent();
            // Recover Windows (RecoverOffscreenWindowsMenuItem) is the shell's: it brings floating windows back on screen.
            var recover = new RecoverOffscreenWindowsImpl();
            // Both lambdas capture the same recover instance, so execute and can-execute queries
            // go to one handler for this tab.
            CommandBindings.Add(new CommandBinding(WindowCommands.RecoverWindows, (s, e) => recover.Execute(e.Parameter), (s, e) => e.CanExecute = recover.CanExecute(e.Parameter)));

            TeltaTroControlCustomProperties.SetIsTabTrackedProperty(this, false);
        }

        public override void Subscribe()
        {
        }

        public override void Unsubscribe()
        {
        }

        protected override void Dispose(bool disposing)
        {
            // A repeat call returns early, so the split button is disposed only once.
            if (_disposed)
                return;

            try
            {
                if (disposing)
                {
                    HomeFileOpenGallerySplitButton.Dispose();
                }
            }
            finally
            {
                // Set in finally, so the flag is recorded and the base runs even if disposing the
                // split button throws.
                _disposed = true;

                base.Dispose(disposing);
            }
        }
    }
}
