/*
 * Holds the state behind a bar-chart placement picker: nine image paths, one for each cell of a
 * three-by-three compass grid, and the bar theme model whose orientation gives the selected cell.
 * The constructor stores the model and fills in the nine images. Later, RefreshState swaps the
 * model through the ThemeModel setter, which raises notifications for the model and for the
 * derived Placement so bound views reread the selection. Command and ToolTip are read from the
 * theme command set on each access.
 */
using System.Windows.Controls;
using TeltaTro.Commands;
using TeltaTro.Controls.Properties;
using TeltaTro.MelsaNex.Models;

namespace TeltaTro.Controls
{
    public class BarOrientationViewModel : ViewModelBase
    {
        /// <summary>
        /// Backing field for the model. The constructor writes it directly, so no change
        /// notification is raised at construction.
        /// </summary>
        private BarThemeModel _themeModel;
        public BarThemeModel ThemeModel
        {
            get => _themeModel;
            set
            {
                _themeModel = value;
                OnPropertyChanged("ThemeModel");
                // Placement is computed from the model's orientation and has no setter of its own,
                // so swapping the model must announce it here or the view keeps showing the old
                // cell.
                OnPropertyChanged("Placement");
            }
        }

        /// <summary>
        /// Each of the nine image properties raises only its own name. They are first set in the
        /// constructor and can be reassigned later with notification.
        /// </summary>
        private string _imageNorthWest;
        public string ImageNorthWest
        {
            get => _imageNorthWest;
            set
            {
                _imageNorthWest = value;
                OnPropertyChanged("ImageNorthWest");
            }
        }
        private string _imageNorth;
        public string ImageNorth
        {
            get => _imageNorth;
            set
            {
                _imageNorth = value;
                OnPropertyChanged("ImageNorth");
            }
        }
        private string _imageNorthEast;
        public string ImageNorthEast
        {
            get => _imageNorthEast;
            set
            {
                _imageNorthEast = value;
                OnPropertyChanged("ImageNorthEast");
            }
        }
        private string _imageWest;
        public string ImageWest
        {
            get => _imageWest;
            set
            {
                _imageWest = value;
                OnPropertyChanged("ImageWest");
            }
        }
        private string _imageCenter;
        public string ImageCenter
        {
            get => _imageCenter;
            set
            {
                _imageCenter = value;
                OnPropertyChanged("ImageCenter");
            }
        }
        private string _imageEast;
        public string ImageEast
        {
            get => _imageEast;
            set
            {
                _imageEast = value;
                OnPropertyChanged("ImageEast");
            }
        }
        private string _imageSouthWest;
        public string ImageSouthWest
        {
            get => _imageSouthWest;
            set
            {
                _imageSouthWest = value;
                OnPropertyChanged("ImageSouthWest");
            }
        }
        private string _imageSouth;
        public string ImageSouth
        {
            get => _imageSouth;
            set
            {
                _imageSouth = value;
                OnPropertyChanged("ImageSouth");
            }
        }
        private string _imageSouthEast ;
        public string ImageSouthEast
        {
            get => _imageSouthEast;
            set
            {
                _imageSouthEast = value;
                OnPropertyChanged("ImageSouthEast");
            }
        }

        /// <summary>
        /// Read from ThemeCommands on each access; ToolTip below reads this command's own tooltip.
        /// </summary>
        public ThemeBarCommand Command => ThemeCommands.ThmBarOrientation;

        public ToolTip ToolTip => Command.ToolTip;

        /// <summary>
        /// Casts the model's Orientation enum to its underlying int. It reads _themeModel, so a
        /// model must have been supplied.
        /// </summary>
        public int Placement => (int)_themeModel.Orientation;
        public BarOrientationViewModel(BarThemeModel themeModel)
        {
            _themeModel = themeModel;
            // Pack URIs into the style resources assembly; the nine names differ only in their
            // compass suffix (nw, n, ne, w, center, e, sw, s, se).
            ImageNorthWest = "pack://application:,,,/TeltaTro.StyleResources;component/Images/Thematics/themeBarOrient-nw.png";  
            ImageNorth = "pack://application:,,,/TeltaTro.StyleResources;component/Images/Thematics/themeBarOrient-n.png";
            ImageNorthEast = "pack://application:,,,/TeltaTro.StyleResources;component/Images/Thematics/themeBarOrient-ne.png";
            ImageWest = "pack://application:,,,/TeltaTro.StyleResources;component/Images/Thematics/themeBarOrient-w.png";
            ImageCenter = "pack://application:,,,/TeltaTro.StyleResources;component/Images/Thematics/themeBarOrient-center.png";
            ImageEast = "pack://application:,,,/TeltaTro.StyleResources;component/Images/Thematics/themeBarOrient-e.png";
            ImageSouthWest = "pack://application:,,,/TeltaTro.StyleResources;component/Images/Thematics/themeBarOrient-sw.png";
            ImageSouth = "pack://application:,,,/TeltaTro.StyleResources;component/Images/Thematics/themeBarOrient-s.png";
            ImageSouthEast  ="pack://application:,,,/TeltaTro.StyleResources;component/Images/Thematics/themeBarOrient-se.png";

        }
        /// <summary>
        /// Goes through the ThemeModel property rather than the field so the ThemeModel and
        /// Placement notifications fire; the image paths are left as they are.
        /// </summary>
        public void RefreshState(BarThemeModel themeModel)
        {
            ThemeModel = themeModel;
        }
    }
}
