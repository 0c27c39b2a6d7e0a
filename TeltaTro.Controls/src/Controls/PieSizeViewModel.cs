/*
 * Turns pie size edits into executions of the size command. A drag sets the shared IsValueChanging
 * flag so that per-step SizeChanged calls are skipped, and the drag-completed handler then runs
 * the command once. Changes outside a drag run it immediately.
 */
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using TeltaTro.MelsaNex.Controls;

namespace TeltaTro.Controls
{
    public class PieSizeViewModel : PieControlViewModel
    {
        private ICommand _sizeChangeStarted;
        private ICommand _sizeChangeStopped;
        private ICommand _sizeChanged;


        public PieSizeViewModel(PieThemeModelViewModel pieViewModel) : base(pieViewModel)
        {
        }

        public ICommand SizeChangeStarted => _sizeChangeStarted ?? (_sizeChangeStarted = new RelayCommand(OnSizeChangeStarted));

        public ICommand SizeChangeStopped => _sizeChangeStopped ?? (_sizeChangeStopped = new RelayCommand(OnSizeChangeStopped));

        public ICommand SizeChanged => _sizeChanged ?? (_sizeChanged = new RelayCommand(OnSizeChanged));

        private void OnSizeChangeStarted(object obj)
        {
            PieViewModel.IsValueChanging = true;
        }

        private void OnSizeChangeStopped(object obj)
        {
            //only call the command when the drag is completed and a change actually occurring
            var customParameter = obj as DragCompletedEventArgs;
            // Needs a DragCompletedEventArgs as the parameter. Any other object, or a drag that
            // ends where it began (HorizontalChange 0), skips the command. Unlike the angle
            // handler, this runs the command synchronously.
            if (Command != null && customParameter != null &&  customParameter.HorizontalChange != 0)
            {
                Command.Execute(null, null);
            }
            // Cleared even when the command was skipped, so the next value change is not
            // swallowed.
            PieViewModel.IsValueChanging = false;
        }

        private void OnSizeChanged(object obj)
        {
            if (!PieViewModel.IsValueChanging && Command != null)
            {
                Command.Execute(null, null);
            }
        }
   }
}
