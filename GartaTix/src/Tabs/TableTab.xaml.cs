using System;
using System.Windows;
using TeltaTro.Types;

namespace GartaTix.Tabs
{
    /// <summary>
    /// The Table tab: saving, editing, maintaining, geocoding and calculating tables. Its commands
    /// are the core's table commands; the browser tools show only for browser windows.
    /// </summary>
    public partial class TableTab : TabBase
    {
        public TableTab() : this(false)
        {
        }

        public TableTab(Boolean initBinding)
        {
            InitBinding = initBinding;
            InitializeComponent();
        }

        /// <summary>The browser tools are shown for browser and redistricting windows only.</summary>
        public void ShowTableTools(WindowType windowType)
        {
            BrowserToolsBar.Visibility = windowType == WindowType.Browser || windowType == WindowType.Redistricter
                ? Visibility.Visible
                : Visibility.Collapsed;
        }

        public override void Subscribe()
        {
        }

        public override void Unsubscribe()
        {
        }
    }
}
