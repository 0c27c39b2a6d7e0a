using System;

namespace GartaTix.Tabs
{
    /// <summary>
    /// The gridlines tab, selected while gridline layers are selected (MainWindow.SetRibbonTab):
    /// adding gridlines, their properties, and the alignment, direction, offsets, placement and
    /// format of their labels, all run by the core's gridline commands.
    /// </summary>
    public partial class GridlinesTab : TabBase
    {
        public GridlinesTab() : this(false)
        {
        }

        public GridlinesTab(Boolean initBinding)
        {
            InitBinding = initBinding;
            InitializeComponent();
        }

        public override void Subscribe()
        {
        }

        public override void Unsubscribe()
        {
        }
    }
}
