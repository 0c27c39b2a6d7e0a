using System;
using System.AddIn.Pipeline;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Input;
using TeltaTro.RasterEngine.OM;
using TeltaTro.RasterEngine.UI.Addin.Utililty;
using TeltaTro.RasterEngine.UI.Controls;
using TeltaTro.RasterEngine.UI.Helpers;
using TeltaTro.RasterEngine.UI.ViewModels;
using TeltaTro.Types;
using Strings = TeltaTro.RasterEngine.UI.Resources.Strings;

namespace TeltaTro.RasterEngine.UI.Addin.Commands
{
    /// <summary>
    /// Base of the add-in's ribbon commands: the command attaches itself to its ribbon control and offers the
    /// docking, task and usage-log helpers that the panel commands share.
    /// </summary>
    public abstract class AddInCommandBase<T> : ICommand where T : ICommandControl
    {
        /// <param name="addIn">The add-in</param>
        /// <param name="teltaTroApplication">The host application</param>
        /// <param name="ribbonButton">The ribbon control the command serves (null for a command run from code)</param>
        /// <param name="rasterAddInWindowType">The add-in window the command opens</param>
        protected AddInCommandBase(RasterAddIn addIn, IGartaTix teltaTroApplication, T ribbonButton, RasterAddInWindowType rasterAddInWindowType)
        {
            AddIn = addIn;
            TeltaTroApplication = teltaTroApplication;
            RibbonButton = ribbonButton;
            RasterAddInWindowType = rasterAddInWindowType;
            if (ribbonButton != null)
            {
                ribbonButton.Command = CommandAdapters.ViewToContractAdapter(this);
            }
        }

        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public RasterAddIn AddIn { get; private set; }

        public IGartaTix TeltaTroApplication { get; private set; }

        public T RibbonButton { get; private set; }

        /// <summary>The add-in window this command opens.</summary>
        public RasterAddInWindowType RasterAddInWindowType { get; private set; }

        /// <summary>The view model last bound to the command's panel.</summary>
        public ViewModelBase UserControlDataContext { get; set; }

        /// <summary>The files of the open vector tables.</summary>
        public IEnumerable<string> OpenedVectorFileNames
        {
            get { return MiUtility.Instance.TableList.Where(t => t.IsVectorTable).Select(t => t.TableFileName).ToList(); }
        }

        public virtual void Execute(object parameter)
        {
        }

        public virtual bool CanExecute(object parameter)
        {
            return true;
        }

        /// <summary>
        /// Logs the opening of a tool to the host's usage log.
        /// </summary>
        protected void WriteToSolvoVio_ToolOpened(RasterAddInWindowType windowType)
        {
            TeltaTroApplication?.LogEvent("RasterAddIn", "ToolOpened", new Dictionary<string, string> { { "Tool", windowType.ToString() } });
        }

        /// <summary>
        /// Forgets the panels whose windows the host no longer has (closed), so the next run docks them again.
        /// </summary>
        protected void InValidateAddInWindowList()
        {
            if (TeltaTroApplication == null || TeltaTroApplication.Windows == null)
                return;
            foreach (var window in MiProAddInBase.AddInWindowInfoList.ToList())
            {
                if (window.WindowInfo != null && TeltaTroApplication.Windows.FromId(window.WindowId) == null)
                {
                    MiProAddInBase.AddInWindowInfoList.Remove(window);
                    MiProAddInBase.RasterUserControlList.Remove(window.WindowType);
                }
            }
        }

        /// <summary>
        /// The docking settings of a panel: its name, width and icon, docked on the right.
        /// </summary>
        protected List<KeyValuePair<string, string>> AddDockingProperties(string windowName, int width, string iconName)
        {
            return new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string, string>("Name", windowName),
                new KeyValuePair<string, string>("Width", width.ToString()),
                new KeyValuePair<string, string>("Icon", Helper.GetImagePathUri(iconName).ToString()),
                new KeyValuePair<string, string>("DockState", "Dock"),
                new KeyValuePair<string, string>("DockSide", "Right")
            };
        }

        /// <summary>
        /// Ties a panel's view model to the command: it becomes the command's data context and, for a tool, its
        /// output can be opened in the host.
        /// </summary>
        protected void InitVmEventHandler(BaseVm viewModel)
        {
            UserControlDataContext = viewModel as ViewModelBase;
            AttachCommandForShowOutput(viewModel as ViewModelBase);
        }

        /// <summary>
        /// Sets the task title, description and icon of a tool's view model and ties it to the command.
        /// </summary>
        protected void InitializeTaskManager(ViewModelBase viewModel, string titleId, string descriptionId, string imageName)
        {
            viewModel.TaskTile = Strings.ResourceManager.GetString(titleId);
            viewModel.TaskDescription = Strings.ResourceManager.GetString(descriptionId);
            viewModel.TaskImageName = imageName;
            InitVmEventHandler(viewModel);
        }

        /// <summary>
        /// Gives the view model the command that opens a tool's output in the host: the file is opened as a
        /// table and shown in a new map window.
        /// </summary>
        protected void AttachCommandForShowOutput(ViewModelBase viewModel)
        {
            if (viewModel == null)
                return;
            viewModel.ShowOutputCommand = new Common.Commands.RelayCommand(fileName =>
            {
                if (string.IsNullOrEmpty(fileName as string))
                    return;
                MiMapBasicUtility.ExecuteMapBasicCommand(string.Format("Open Table \"{0}\" Interactive", fileName));
                MiMapBasicUtility.ExecuteMapBasicCommand("Map From " + MiMapBasicUtility.EvalMapBasicCommand("TableInfo(0, 1)"));
            });
        }

        /// <summary>
        /// Brings the docked panel named <paramref name="windowName"/> to the front and makes it the active one.
        /// </summary>
        protected void SetActiveTab(string windowName)
        {
            var window = MiProAddInBase.AddInWindowInfoList.FirstOrDefault(w => w.Name == windowName);
            if (window == null)
                return;
            if (window.WindowInfo != null)
                window.WindowInfo.Visible = true;
            MiMapBasicUtility.SetUserControlActive(window.WindowId);
        }

        /// <summary>
        /// Opens the command's docked settings panel on <paramref name="viewModel"/> (a menu's view model), docking it
        /// once and showing the active raster's name.
        /// </summary>
        protected void ShowSettingsPanel(string windowName, string windowIcon, string captionKey, object viewModel)
        {
            try
            {
                WriteToSolvoVio_ToolOpened(RasterAddInWindowType);
                InValidateAddInWindowList();
                UserControl panel;
                MiProAddInBase.RasterUserControlList.TryGetValue(RasterAddInWindowType, out panel);
                if (panel == null)
                {
                    panel = new RasterSettingsPanel { ControlName = windowName };
                    List<KeyValuePair<string, string>> dockAttributes = AddDockingProperties(windowName, 350, windowIcon);
                    MiProAddInBase.RasterUserControlList.Add(new KeyValuePair<RasterAddInWindowType, UserControl>(RasterAddInWindowType, panel));
                    panel.DataContext = viewModel;
                    var insulator = new NativeHandleContractInsulator(FrameworkElementAdapters.ViewToContractAdapter(panel)) { Name = windowName };
                    var window = new MiWindow(TeltaTroApplication.DockingManager.DockUserControl(insulator, Strings.ResourceManager.GetString(captionKey), dockAttributes), AddInRibbon.GetActiveFileName(),
                        RasterAddInWindowType, windowName);
                    AddIn.AddToAddinWindowList(window);
                }
                else
                {
                    panel.DataContext = viewModel;
                }
                SetActiveTab(windowName);
            }
            catch (Exception ex)
            {
                LogUtil.WriteLog(ex);
                MiApplication.ExceptionUtility.DisplayMessage(ex);
            }
        }
    }
}
