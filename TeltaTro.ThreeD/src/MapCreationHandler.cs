/*
 * Shows a modal dialog that fills in a 3D map visualization model and starts it in the host's
 * current workspace folder, or else in the last folder used. After the dialog is accepted, it can
 * pass the chosen map window to an auto-add layer handler. The static last-location field is
 * shared by every instance. Returns false when the dialog reports false; otherwise true.
 */
using TeltaTro.ThreeD.Api;
using TeltaTro.ThreeD.Dialogs;
using TeltaTro.Types;
using System.Windows.Interop;

namespace TeltaTro.ThreeD
{
    class MapCreationHandler : I3DMapCreationHandler
    {
        #region public methods

        public string HandlerName { get; }

        public IGartaTix Pro { get; private set; }

        /// <summary>
        /// Null until first needed, then seeded from the add-in workspace folder and replaced by
        /// the model file's folder after each accepted dialog.
        /// </summary>
        static string _lastLocation;

        public MapCreationHandler(string handlerName)
        {
            HandlerName = handlerName;
        }

        public bool CreateMapModel(IGartaTix pro, ObservableCollectionEx<ElevationSource> elevationSources, MapVisualizationModel model)
        {
            this.Pro = pro;
            NewWindowDialog dlg = new NewWindowDialog(model, pro, elevationSources, true);

            WindowInteropHelper helper = new WindowInteropHelper(dlg);
            // Makes the host main window the owner of the dialog.
            helper.Owner = pro.MainHwnd;

            string currentWorkspacePath = pro.EvalMapBasicCommandEx("GetCurrentWorkspacePath$()", true);
            // An empty or whitespace workspace path falls back to the remembered folder.
            if (string.IsNullOrWhiteSpace(currentWorkspacePath))
            {
                if (_lastLocation == null)
                {
                    _lastLocation = AlvoMex_Addin.WorkspaceFolder;
                }
                currentWorkspacePath = _lastLocation;
            }
            else
            {
                // The workspace path names a file, so only its directory is given to the dialog.
                currentWorkspacePath = System.IO.Path.GetDirectoryName(currentWorkspacePath);
            }

            dlg.Location = currentWorkspacePath;

            if (dlg.ShowDialog() == false)
                return false;

            int Window = dlg.SelectedMapWindowId;
            _lastLocation = System.IO.Path.GetDirectoryName(model.ModelFile);


            // Layers are added only when a positive window id was chosen; if no handler is found,
            // this step is skipped.
            if (dlg.AutoLayers && Window > 0)
            {
                I3DMapAddLayerHandler threeDHandler = MapHandlerFactory.GetLayerHandler("Window3DAutoAdd");
                if (threeDHandler != null)
                {
                   threeDHandler.UpdateLayerModel(pro, Window, model);
                }
            }

            return true;
        }

        #endregion
    }
}
