using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Xml.Serialization;
using GartaTix;
using TeltaTro.Controls.Models;
using TeltaTro.MelsaNex.Preferences;

namespace TeltaTro.Commands
{
    /// <summary>Base of the preference commands (ProPreferenceCommandId 231–235): always enabled, run on the main window.</summary>
    internal abstract class ProPreferenceCommandBase : ICommand
    {
        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            if (System.Windows.Application.Current?.MainWindow is MainWindow mainWindow)
            {
                Execute(mainWindow);
            }
        }

        protected abstract void Execute(MainWindow mainWindow);

        protected static void DeleteFile(string fileName)
        {
            if (!string.IsNullOrEmpty(fileName) && File.Exists(fileName))
            {
                File.Delete(fileName);
            }
        }
    }

    /// <summary>231: the workspace explorer's sections get their default heights back.</summary>
    internal class ResetExplorerHeightsCommand : ProPreferenceCommandBase
    {
        protected override void Execute(MainWindow mainWindow)
        {
            ProPrefs.WorkspaceExplorer.MapsHeight = "Auto";
            ProPrefs.WorkspaceExplorer.TablesHeight = "Auto";
            ProPrefs.WorkspaceExplorer.WindowsHeight = "Auto";
            ProPrefs.WorkspaceExplorer.ConnectionsHeight = "Auto";
            ProPrefs.Save();
        }
    }

    /// <summary>232: the main window's placement and the quick access toolbar items the user added are saved to the ribbon state file.</summary>
    internal class SaveRibbonStateCommand : ProPreferenceCommandBase
    {
        protected override void Execute(MainWindow mainWindow)
        {
            var ribbon = mainWindow.HostRibbon as TeltaTroRibbon;
            if (ribbon == null || string.IsNullOrEmpty(mainWindow.RibbonStateFile))
            {
                return;
            }
            Directory.CreateDirectory(Path.GetDirectoryName(mainWindow.RibbonStateFile));
            using (var stream = File.Create(mainWindow.RibbonStateFile))
            {
                // Top, Left, Width, Height: the order WelcomeWindow reads them back in.
                var bounds = mainWindow.RestoreBounds;
                var state = new RibbonStateParams { QATItems = ribbon.QATItemCollection.PersistItems.ToList() };
                state.RibbonStateParamsWindowStates.ArrayList.Double = new[] { bounds.Top, bounds.Left, bounds.Width, bounds.Height };
                state.RibbonStateParamsWindowStates.ArrayList.IsWindowMaximized = mainWindow.WindowState == WindowState.Maximized;
                new XmlSerializer(typeof(RibbonStateParams)).Serialize(stream, state);
            }
        }
    }

    /// <summary>233: the saved ribbon state is removed, so the next start shows the default ribbon.</summary>
    internal class DeleteRibbonStateCommand : ProPreferenceCommandBase
    {
        protected override void Execute(MainWindow mainWindow)
        {
            DeleteFile(mainWindow.RibbonStateFile);
        }
    }

    /// <summary>234: the docking layout of the tool windows is saved to the dock state file.</summary>
    internal class SaveToolWindowsStateCommand : ProPreferenceCommandBase
    {
        protected override void Execute(MainWindow mainWindow)
        {
            if (string.IsNullOrEmpty(mainWindow.DockStateFile))
            {
                return;
            }
            Directory.CreateDirectory(Path.GetDirectoryName(mainWindow.DockStateFile));
            mainWindow.DockingManager.SaveDockState(mainWindow.DockStateFile);
        }
    }

    /// <summary>235: the saved docking layout is removed, so the next start shows the default layout.</summary>
    internal class DeleteToolWindowsStateCommand : ProPreferenceCommandBase
    {
        protected override void Execute(MainWindow mainWindow)
        {
            DeleteFile(mainWindow.DockStateFile);
        }
    }
}
