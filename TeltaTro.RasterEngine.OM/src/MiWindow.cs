using System.Collections.Generic;
using TeltaTro.Types;

namespace TeltaTro.RasterEngine.OM
{
    /// <summary>
    /// A host window: either a map window (its layers are read from the host) or a panel the add-in docked.
    /// </summary>
    public class MiWindow : IMiWindow
    {
        private IList<MiLayer> _associatedLayers;

        /// <summary>
        /// A host window known by its id; its layers are read when first asked for.
        /// </summary>
        public MiWindow(int windowId)
        {
            WindowId = windowId;
            Name = MiMapBasicUtility.EvalMapBasicCommand(string.Format("WindowInfo({0},{1})", windowId, 1));
        }

        /// <summary>
        /// A panel the add-in docked through the docking manager.
        /// </summary>
        /// <param name="windowInfo">The host's window for the docked panel</param>
        /// <param name="fileName">The file the panel was opened for, or empty</param>
        /// <param name="windowType">The add-in window type</param>
        /// <param name="name">The panel's control name</param>
        public MiWindow(IWindowInfo windowInfo, string fileName, RasterAddInWindowType windowType, string name)
        {
            WindowInfo = windowInfo;
            WindowId = windowInfo != null ? windowInfo.WindowId : 0;
            FileName = fileName;
            WindowType = windowType;
            Name = name;
            _associatedLayers = new List<MiLayer>();
        }

        public int WindowId { get; private set; }

        public string Name { get; private set; }

        /// <summary>The host's window record of a docked panel (null for a map window).</summary>
        public IWindowInfo WindowInfo { get; private set; }

        public string FileName { get; private set; }

        public RasterAddInWindowType WindowType { get; private set; }

        /// <summary>True while this panel is the add-in's active one.</summary>
        public bool IsActive { get; set; }

        /// <summary>
        /// The layers of a map window (MapperInfo code 9 gives their number, LayerInfo code 1 each table alias).
        /// </summary>
        public IList<MiLayer> AssociatedLayers
        {
            get
            {
                if (_associatedLayers == null)
                {
                    _associatedLayers = new List<MiLayer>();
                    int count;
                    int.TryParse(MiMapBasicUtility.EvalMapBasicCommand(string.Format("MapperInfo({0},{1})", WindowId, 9)), out count);
                    for (int i = 1; i <= count; i++)
                    {
                        _associatedLayers.Add(new MiLayer(i, MiMapBasicUtility.EvalMapBasicCommand(string.Format("LayerInfo({0},{1},{2})", WindowId, i, 1))));
                    }
                }
                return _associatedLayers;
            }
        }
    }
}
