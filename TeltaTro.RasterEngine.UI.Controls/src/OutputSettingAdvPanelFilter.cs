namespace TeltaTro.RasterEngine.UI.Controls
{
    using TeltaTro.RasterEngine.IO;
    using TeltaTro.RasterEngine.UI.ViewModels;
    using Strings = TeltaTro.RasterEngine.UI.Resources.Strings;

    /// <summary>
    /// Class to filter Output setting panel
    /// </summary>
    public class OutputSettingAdvPanelFilter : BaseFilter
    {
        /// <summary>
        /// Filter the output settings panel
        /// </summary>
        /// <param name="selectedObject">Selected Object</param>
        /// <param name="item">The PropertyGridItem instance</param>
        /// <param name="args">The dataFilter Event argument</param>
        public override void Filter(object selectedObject, IPropertyItem item, DataFilterEventArgs args)
        {
            args.IsHidden = false;
            base.Filter(selectedObject, item, args);

            if (selectedObject is OutputSettingAdvViewModel)
            {
                var drVm = selectedObject as OutputSettingAdvViewModel;

                // Only properties listed in the master list can be hidden; a listed entry that is
                // null leaves the row shown.
                if (drVm.MasterPropertyList.ContainsKey(item.PropertyId))
                {
                    var ri = drVm.MasterPropertyList[item.PropertyId];
                    if (ri != null && !ri.IsVisible)
                    {
                        args.IsHidden = true;
                    }
                }
            }
        }
    }
}
