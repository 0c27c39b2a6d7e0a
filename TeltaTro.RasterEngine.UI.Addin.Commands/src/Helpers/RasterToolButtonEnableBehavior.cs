using System.Collections.Generic;
using TeltaTro.RasterEngine.OM;
using TeltaTro.Types;

namespace TeltaTro.RasterEngine.UI.Addin
{
    /// <summary>
    /// Enables the raster map tools only while the front window is a map with a raster layer: each time the front
    /// window or the layer selection changes, the registered buttons follow.
    /// </summary>
    public class RasterToolButtonEnableBehavior
    {
        private static readonly RasterToolButtonEnableBehavior _instance = new RasterToolButtonEnableBehavior();
        private readonly List<ITeltaTroControl> _buttons = new List<ITeltaTroControl>();

        private RasterToolButtonEnableBehavior()
        {
            MiUtility.Instance.FrontWindowChangedEvent += (s, e) => Update();
            MiUtility.Instance.LayerSelectionChangedEvent += (s, e) => Update();
            MiUtility.Instance.ClosedAllTablesEvent += (s, e) => Update();
        }

        public static RasterToolButtonEnableBehavior Instance
        {
            get { return _instance; }
        }

        /// <summary>Registers a tool button and sets its state now.</summary>
        public void AddRibbonButton(ITeltaTroControl button)
        {
            if (button == null || _buttons.Contains(button))
                return;
            _buttons.Add(button);
            button.Enabled = AddInRibbon.GetActiveTable() != null;
        }

        /// <summary>Sets every registered button's state from the active raster.</summary>
        public void Update()
        {
            var enabled = AddInRibbon.GetActiveTable() != null;
            foreach (var button in _buttons)
                button.Enabled = enabled;
        }
    }
}
