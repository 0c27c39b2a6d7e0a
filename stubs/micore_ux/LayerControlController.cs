// Stand-in for the host's micore_ux assembly: the layer control's controller, which the labeling tab reaches
// through DialogControllers, and its label-rule previewer over the layers selected in the layer control.
using System.Collections.Generic;
using System.Linq;
using TeltaTro.Types;
using TeltaTro.Types.Data;

namespace TeltaTro.MelsaNex.Dialogs
{
    /// <summary>
    /// The label rules of the selected layers, as the labeling tab previews and applies them:
    /// which geometries the layers hold (so only the fitting rule groups show), the rule to try,
    /// and the preview on the map.
    /// </summary>
    public interface ILabelRule
    {
        bool HasRegions();

        bool HasLines();

        bool HasPoints();

        /// <summary>Chooses the rule to preview (its menu command id, a TeltaTro.Commands.LabelRules value).</summary>
        void SetRule(int ruleId);

        /// <summary>Redraws the labels with the chosen rule; with restore, with the layers' own settings.</summary>
        void Preview(bool restore = false);
    }

    /// <summary>The controller of an open layer control (layer list window or workspace explorer), through which label rules reach the selected layers.</summary>
    public interface ILayerControlController
    {
        ILabelRule Previewer();
    }

    /// <summary>The layer controls that are open; each registers its controller while it is shown.</summary>
    public static class DialogControllers
    {
        /// <summary>The layer list window's controller; null while it is closed.</summary>
        public static ILayerControlController LcController { get; set; }

        /// <summary>The workspace explorer's layer controller; null while it is closed.</summary>
        public static ILayerControlController WorkspaceExplorerLcController { get; set; }
    }

    public partial class LcControl_Ux : ILayerControlController
    {
        /// <summary>The layers selected in the layer control (key the map window id, value the layer id), as the core reports them.</summary>
        private IList<KeyValuePair<int, int>> _selectedLayers = new List<KeyValuePair<int, int>>();

        private void OnLayerSelectionChanged(object sender, LayerSelectionEventArgs e)
        {
            _selectedLayers = e.Items;
        }

        /// <summary>A previewer over the layers selected now.</summary>
        public ILabelRule Previewer() => new LabelRulePreviewer(GartaTixApplication.ApplicationInstance, _selectedLayers);
    }

    /// <summary>
    /// Tells the geometry of the selected layers from their tables' dominant object type, and
    /// previews a rule by running its menu command on them through the core.
    /// </summary>
    public class LabelRulePreviewer : ILabelRule
    {
        private readonly ITeltaTroApplication _application;
        private readonly List<DominantObjectType> _kinds;
        private int _ruleId;

        public LabelRulePreviewer(ITeltaTroApplication application, IEnumerable<KeyValuePair<int, int>> layers)
        {
            _application = application;
            _kinds = layers.Select(l => application?.Maps.GetMapByWindowId(l.Key)?.Layers.GetLayer(l.Value))
                .Select(layer => layer == null ? null : application.Catalog.Tables[layer.TableName])
                .Where(table => table != null)
                .Select(table => table.DominantObjectType)
                .ToList();
        }

        public bool HasRegions() => _kinds.Any(k => k == DominantObjectType.Area || k == DominantObjectType.Mixed);

        public bool HasLines() => _kinds.Any(k => k == DominantObjectType.Line || k == DominantObjectType.Mixed);

        public bool HasPoints() => _kinds.Any(k => k == DominantObjectType.Point || k == DominantObjectType.Mixed);

        public void SetRule(int ruleId)
        {
            _ruleId = ruleId;
        }

        /// <summary>
        /// Runs the chosen rule's menu command, which the core applies to the selected layers. The
        /// object model does not carry a layer's own label rule, so restore has nothing to send.
        /// </summary>
        public void Preview(bool restore = false)
        {
            if (!restore && _ruleId != 0)
            {
                _application?.RunMapBasicCommand("Run Menu Command " + _ruleId);
            }
        }
    }
}
