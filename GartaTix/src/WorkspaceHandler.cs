using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows;
using System.Windows.Forms;
using Syncfusion.Windows.Tools.Controls;
using TeltaTro.Application;
using TeltaTro.Types;

namespace GartaTix
{
    /// <summary>
    /// Keeps the shell's view of the current workspace: its name (shown in the title and the
    /// status bar), its path, whether it changed since it was opened or saved, and whether the
    /// docking layout is being loaded.
    /// </summary>
    internal class WorkspaceHandler : INotifyPropertyChanged
    {
        private readonly ITeltaTroApplication _application;
        private readonly DockingManager _dockingManager;
        private readonly List<string> _openedWorkspaces = new List<string>();
        private string _currentWorkspaceFullPath;
        private string _workSpaceField;
        private bool _isDirty;
        private bool _loadingDockState;

        public WorkspaceHandler(ITeltaTroApplication application, DockingManager dockingManager)
        {
            _application = application;
            _dockingManager = dockingManager;
            if (_application?.Events != null)
            {
                _application.Events.WorkspacesOpened += Events_WorkspacesOpened;
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>The workspace name shown in the title (file name without extension); empty when unnamed.</summary>
        public string WorkSpaceField
        {
            get { return _workSpaceField; }
            private set
            {
                _workSpaceField = value;
                OnPropertyChanged(nameof(WorkSpaceField));
            }
        }

        /// <summary>The full path of the current workspace; null when unnamed.</summary>
        public string CurrentWorkspaceFullPath => _currentWorkspaceFullPath;

        public bool IsDirty => _isDirty;

        /// <summary>True once a named workspace is open.</summary>
        public bool IsWorkSpaceAlreadyOpen => !string.IsNullOrEmpty(_currentWorkspaceFullPath);

        /// <summary>True when more than one workspace was opened into this session, or the session holds an unnamed one.</summary>
        public bool IsMoreThanOneWorkspaceOpenedOrUnNamedWorOpen => _openedWorkspaces.Count > 1 || (_openedWorkspaces.Count == 0 && _isDirty);

        public bool IsLoadingDockState()
        {
            return _loadingDockState;
        }

        public void SetUnNamedWorkspace()
        {
            _openedWorkspaces.Clear();
            _currentWorkspaceFullPath = null;
            _isDirty = false;
            WorkSpaceField = string.Empty;
        }

        public void SetWorkSpaceDirty(IWindowInfo window = null)
        {
            if (_loadingDockState)
                return;
            _isDirty = true;
        }

        public void SetWorkspaceClean()
        {
            _isDirty = false;
        }

        /// <summary>A closed window's docking state is no longer part of the workspace.</summary>
        public void UserControlDestroyed(WindowInfo windowInfo)
        {
            if (windowInfo != null && _application?.Windows != null && _application.Windows.Count == 0 && !IsWorkSpaceAlreadyOpen)
            {
                _isDirty = false;
            }
        }

        /// <summary>Workspace preferences changed: the title is shown again with the new settings.</summary>
        public void UpdatePreferences()
        {
            OnPropertyChanged(nameof(WorkSpaceField));
        }

        /// <summary>
        /// Saves the current workspace when it is named and changed (or saveAlways is set); the
        /// core runs the save. An unnamed workspace is not saved here (No).
        /// </summary>
        public DialogResult SaveCurrentWorkspace(bool saveAlways, bool interactive, bool ask)
        {
            if (!IsWorkSpaceAlreadyOpen)
            {
                return DialogResult.No;
            }

            if (!saveAlways && !_isDirty)
            {
                return DialogResult.No;
            }

            _application.RunMapBasicCommand("Save Workspace As \"" + _currentWorkspaceFullPath + "\"", interactive);
            _isDirty = false;
            return DialogResult.Yes;
        }

        public void Shutdown()
        {
            if (_application?.Events != null)
            {
                _application.Events.WorkspacesOpened -= Events_WorkspacesOpened;
            }
        }

        /// <summary>Loads a saved docking layout; windows changing state meanwhile do not make the workspace dirty.</summary>
        public bool LoadDockState(string fileName)
        {
            if (_dockingManager == null || string.IsNullOrEmpty(fileName) || !File.Exists(fileName))
                return false;
            _loadingDockState = true;
            try
            {
                return _dockingManager.LoadDockState(fileName);
            }
            finally
            {
                _loadingDockState = false;
            }
        }

        private void Events_WorkspacesOpened(object sender, WorkSpaceEventArgs e)
        {
            if (string.IsNullOrEmpty(e?.WorkspacePath))
                return;
            _openedWorkspaces.Add(e.WorkspacePath);
            _currentWorkspaceFullPath = e.WorkspacePath;
            _isDirty = false;
            WorkSpaceField = Path.GetFileNameWithoutExtension(e.WorkspacePath);
        }

        private void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
