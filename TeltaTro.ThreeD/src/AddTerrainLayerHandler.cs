namespace TeltaTro.ThreeD
{
    using System.Windows;
    using System.Windows.Interop;

    using TeltaTro.ThreeD.Dialogs;
    using TeltaTro.Types;

    /// <summary>
    /// A Terrain Layer
    /// </summary>
    public class AddTerrainLayerHandler : ThreeD.Api.I3DMapAddLayerHandler
    {
        internal static IGartaTix Pro;

        /// <summary>
        /// Gets or sets the name of this layer handler.
        /// </summary>
        public string Name
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the 3D Layer type.
        /// </summary>
        public string ThreeDLayerType
        {
            get;
            set;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="handlerName"></param>
        public AddTerrainLayerHandler(string handlerName)
        {
            this.HandlerName = handlerName;
        }

        /// <inheritdoc />
        public string HandlerName
        {
            get;
        }

        /// <summary>
        /// Updates the map model with this layer.
        /// </summary>
        /// <param name="pro">Pro</param>
        /// <param name="mapWindowId">The Map Window Id.</param>
        /// <param name="model">The current model</param>
        /// <returns>True if updated, False if user aborts the update process.</returns>
        public bool UpdateLayerModel(IGartaTix pro, int mapWindowId, ThreeD.Api.MapVisualizationModel model)
        {
            // Only one elevation source is allowed per model, so a second one is refused with
            // false before any dialog opens.
            if (model.ElevationSources.Count > 0)
            {
                MessageBox.Show(
                    Properties.Resources.Terrain_OnlyOneSource,
                    Properties.Resources.IDS_ADDIN_NAME);
                return false;
            }

            Pro = pro;
            var sources = AlvoMex_Addin.Instance.ElevationSources;
            var dlg = new NewWindowDialog(model, pro, sources, false);
            // Setting the host main window as owner keeps the WPF dialog modal over the host
            // application.
            var helper = new WindowInteropHelper(dlg);
            helper.Owner = pro.MainHwnd;
            // The dialog opens at the model's current file location.
            dlg.Location = model.ModelFile;
            var res = dlg.ShowDialog();

            // ShowDialog returns a nullable bool; only an explicit false counts as cancelled, and
            // null is treated as success.
            return (res != false);
        }
    }
}
