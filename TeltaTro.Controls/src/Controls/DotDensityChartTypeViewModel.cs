/*
 * Tracks which of two dot-density commands, circle or square, is selected, starting with circle
 * and following the model's Method on each RefreshState.
 */
using TeltaTro.Commands;
using TeltaTro.MelsaNex.Models;

namespace TeltaTro.Controls
{
    public class DotDensityChartTypeViewModel : ViewModelBase
    {
        private ThemeDotDensityCommand _selectedCommand;
        public ThemeDotDensityCommand SelectedCommand
        {
            get => _selectedCommand;
            set
            {
                // Raises the change every time, even when the same command is assigned again.
                _selectedCommand = value;
                OnPropertyChanged("SelectedCommand");
            }
        }
        public ThemeDotDensityCommand ThemeChartTypeDotDensityCircle => ThemeCommands.ThmDotDensityCircleCommand;
        public ThemeDotDensityCommand ThemeChartTypeDotDensitySquare => ThemeCommands.ThmDotDensitySquareCommand;

        public DotDensityChartTypeViewModel()
        {
            SelectedCommand = ThemeChartTypeDotDensityCircle;
        }

        public void RefreshState(DotDensityThemeModel themeModel)
        {
            // Only Circle and Square are mapped; any other Method value leaves the previous
            // selection in place, so right after construction it stays on the circle command.
            switch (themeModel.Method)
            {
                case TeltaTro.MelsaNex.Dialogs.ThemeDotDensityMethod.Circle:
                    SelectedCommand = ThemeChartTypeDotDensityCircle;
                    break;
                case TeltaTro.MelsaNex.Dialogs.ThemeDotDensityMethod.Square:
                    SelectedCommand = ThemeChartTypeDotDensitySquare;
                    break;
            }
        }
    }
}
