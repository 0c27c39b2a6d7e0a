using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Controls;
using GartaTix;
using TeltaTro.Application;

namespace GartaTix.Tabs
{
    /// <summary>
    /// The control of a legend designer window, as the legend tab drives it (LegendCommand): its
    /// design grid (size, snapping, grid lines shown).
    /// </summary>
    public class LegendDesignerControl : UserControl, ILegendCommand, INotifyPropertyChanged
    {
        private int _gridSizeIndex;
        private bool _snapToGrid;
        private bool _gridLinesVisible;

        public LegendDesignerControl(int windowId)
        {
            WindowId = windowId;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public int WindowId { get; }

        /// <summary>The index of the grid size in the legend tab's grid size list.</summary>
        public int GridSizeIndex
        {
            get { return _gridSizeIndex; }
            set { _gridSizeIndex = value; OnPropertyChanged(); }
        }

        public bool SnapToGrid
        {
            get { return _snapToGrid; }
            set { _snapToGrid = value; OnPropertyChanged(); }
        }

        public bool GridLinesVisible
        {
            get { return _gridLinesVisible; }
            set { _gridLinesVisible = value; OnPropertyChanged(); }
        }

        private void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
