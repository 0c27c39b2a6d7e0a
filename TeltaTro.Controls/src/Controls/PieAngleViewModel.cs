/*
 * Turns pie start-angle edits into executions of the angle command, covering both a slider drag
 * and a list selection. Drag start sets the shared IsValueChanging flag, which makes
 * OnAngleChanged and OnSelectionChanged skip while the drag runs. Drag end queues one command
 * execution and clears the flag. Changes that arrive outside a drag run the command at once.
 */
using TeltaTro.MelsaNex.Controls;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;

namespace TeltaTro.Controls
{
    public class PieAngleViewModel : PieControlViewModel
    {
        private ICommand _angleChangeStarted;
        private ICommand _angleChangeStopped;
        private ICommand _angleChanged;
        private ICommand _selectionChanged;

        /// <summary>
        /// Only written, through the write-only SelectedValue, and read by OnSelectionChanged, so
        /// the view must push the selected angle before invoking SelectionChanged.
        /// </summary>
        private short? _selectedValue;

        public PieAngleViewModel(PieThemeModelViewModel pieViewModel) : base(pieViewModel)
        {
        }

        public short? SelectedValue
        {
            set => _selectedValue = value;
        }

        public ICommand AngleChangeStarted => _angleChangeStarted ?? (_angleChangeStarted = new RelayCommand(OnAngleChangeStarted));

        public ICommand AngleChangeStopped => _angleChangeStopped ?? (_angleChangeStopped = new RelayCommand(OnAngleChangeStopped));

        public ICommand AngleChanged => _angleChanged ?? (_angleChanged = new RelayCommand(OnAngleChanged));

        public ICommand SelectionChanged => _selectionChanged ?? (_selectionChanged = new RelayCommand(OnSelectionChanged));

        private void OnSelectionChanged(object obj)
        {
            if (!_selectedValue.HasValue)
            {
                return;
            }

            //if the theme is currently being applied then just return
            if (PieViewModel.IsValueChanging || Command == null)
            {
                return;
            }

            // Executes only on a real change: picking 45 when StartAngle is already 45 does
            // nothing, while picking 60 stores 60 and runs the command.
            if (PieViewModel.StartAngle != _selectedValue.Value)
            {
                PieViewModel.StartAngle = _selectedValue.Value;
                Command.Execute(null, null);
            }
        }

        private void OnAngleChangeStarted(object obj)
        {
            PieViewModel.IsValueChanging = true;
        }

        private void OnAngleChangeStopped(object obj)
        {
            // The flag is cleared right after queuing, before the background callback runs the
            // command.
            if (Command != null)
            {
                //defer the command until the slider loses the mouse capture, otherwise the slider stays bound to the mouse
                System.Windows.Application.Current.Dispatcher.BeginInvoke( (System.Action)(() => { Command.Execute(null, null); }), DispatcherPriority.Background, null);
            }
            PieViewModel.IsValueChanging = false;
        }

        private void OnAngleChanged(object obj)
        {
            // Runs the command for each change made outside a drag; during a drag the stop handler
            // runs it once instead.
            if (!PieViewModel.IsValueChanging && Command != null)
            {
                Command.Execute(null, null);
            }
        }
    }
}
