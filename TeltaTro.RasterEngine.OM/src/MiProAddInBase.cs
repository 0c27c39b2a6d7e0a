using System.Collections.Generic;
using System.Windows.Controls;
using TeltaTro.Types;

namespace TeltaTro.RasterEngine.OM
{
    /// <summary>
    /// Base of the raster add-in that the host loads: keeps the host objects, the add-in's docked panels and
    /// its windows.
    /// </summary>
    public abstract class MiProAddInBase : IGartaTixAddIn
    {
        private static readonly RasterUserControlDictionary _rasterUserControlList = new RasterUserControlDictionary();
        private static readonly List<MiWindow> _addInWindowInfoList = new List<MiWindow>();

        /// <summary>The docked panel of each window type (one panel per type).</summary>
        public static RasterUserControlDictionary RasterUserControlList
        {
            get { return _rasterUserControlList; }
        }

        /// <summary>The windows of the docked panels.</summary>
        public static List<MiWindow> AddInWindowInfoList
        {
            get { return _addInWindowInfoList; }
        }

        /// <summary>
        /// When true, panels that are not active take up the map's selection when clicked.
        /// </summary>
        public static bool PassiveSelectionEventHandlingEnabled { get; set; } = true;

        /// <summary>The host application object.</summary>
        public IGartaTix TeltaTroApplication { get; private set; }

        /// <summary>The add-in's MapBasic program (the MBX that loaded it).</summary>
        public IMapBasicApplication ThisApplication { get; protected set; }

        /// <summary>
        /// Keeps the host objects in MiApplication.
        /// </summary>
        public virtual void Initialize(IGartaTix teltaTroApplication, string mbxName)
        {
            TeltaTroApplication = teltaTroApplication;
            ThisApplication = teltaTroApplication.GetMapBasicApplication(mbxName);
            MiApplication.MiApp = teltaTroApplication;
        }

        /// <summary>
        /// Forgets the docked panels and windows.
        /// </summary>
        public virtual void Unload()
        {
            _rasterUserControlList.Clear();
            _addInWindowInfoList.Clear();
        }
    }

    /// <summary>
    /// The docked panel of each add-in window type; a panel is added as a (type, panel) pair.
    /// </summary>
    public class RasterUserControlDictionary : Dictionary<RasterAddInWindowType, UserControl>
    {
        public void Add(KeyValuePair<RasterAddInWindowType, UserControl> item)
        {
            Add(item.Key, item.Value);
        }
    }
}
