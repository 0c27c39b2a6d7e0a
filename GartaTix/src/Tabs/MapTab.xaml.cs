/*
 * A ribbon tab for map tools that starts with the Select tool checked and disposes its map file
 * split button when it is disposed. Drop-down widths come from resource strings, which are parsed
 * once, cached in static fields shared by every instance, and replaced by fixed values when a
 * string does not parse.
 */
using TeltaTro.Commands;
using TeltaTro.Data;
using TeltaTro.Engine;
using TeltaTro.Styles;
using GartaTix.Controls;
using GartaTix.Properties;
using System.Windows;
using System.Windows.Controls;
using Syncfusion.Windows.Tools.Controls;

namespace GartaTix.Tabs
{
    public partial class MapTab : TabBase
    {
        /// <summary>
        /// Makes repeated Dispose calls return at once instead of disposing the split button again.
        /// </summary>
        private bool _disposed;

        /// <summary>
        /// Null until the first property read; after that the parsed or fallback value is kept for
        /// the rest of the process.
        /// </summary>
        private static double? _mapToolsDropDownItemWidth;
        private static double? _mapToolsDropDownWidth;

        public MapTab() : this(false) { }

        public MapTab(bool initBinding)
        {
            InitBinding = initBinding;
            InitializeComponent();

            // The Select tool is checked each time a tab is built.
            ToolCommands.Select.IsChecked = true;
        }

        #region IRibbonBinding Interface
        public override void Subscribe()
        {
        }

        public override void Unsubscribe()
        {
        }
        #endregion IRibbonBinding Interface
        protected override void Dispose(bool disposing)
        {
            if (_disposed)
                return;

            // The finally block marks the tab disposed and calls base disposal even if disposing
            // the split button throws.
            try
            {
                if (disposing)
                {
                    // Free any managed objects here
                    MapFileOpenGallerySplitButton.Dispose();
                }
            }
            finally
            {
                _disposed = true;
                base.Dispose(disposing);
            }
        }


        /// <summary>
        /// The width of each drop down item in points
        /// </summary>
        public static double MapToolsDropDownItemWidth
        {
            get
            {
                if (!_mapToolsDropDownItemWidth.HasValue)
                {
                    var value = Properties.Resources.Ribbon_Map_ToolsDropDown_ItemWidth;
                    double width = 0;

                    // A resource string that does not parse gives 55, so the minimum width becomes
                    // 55 × 2 = 110.
                    _mapToolsDropDownItemWidth = (double.TryParse(value, out width)) ? width : 55;
                }

                return _mapToolsDropDownItemWidth.Value;
            }
        }

        /// <summary>
        /// The width of the tools drop down in points
        /// </summary>
        public static double MapToolsDropDownWidth
        {
            get
            {
                if (!_mapToolsDropDownWidth.HasValue)
                {
                    var value = Properties.Resources.Ribbon_Map_ToolsDropDown_Width;
                    double width = 0;

                    // A resource string that does not parse gives 110.
                    _mapToolsDropDownWidth = (double.TryParse(value, out width)) ? width : 110;
                }

                return _mapToolsDropDownWidth.Value;
            }
        }

        /// <summary>
        /// The minumum width of the tools items
        /// </summary>
        public static double MapToolsDropDownMinWidth => MapToolsDropDownItemWidth * 2;
    }
}
