using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Controls;

namespace GartaTix
{
    /// <summary>
    /// A designer window's control with a design grid, as the layout and legend tabs drive it: the
    /// grid size, snapping and whether grid lines are shown.
    /// </summary>
    public abstract class DesignGridControl : UserControl, INotifyPropertyChanged
    {
        private int _gridSizeIndex;
        private bool _snapToGrid;
        private bool _gridLinesVisible;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>The index of the grid size in the tab's grid size list.</summary>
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

        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
