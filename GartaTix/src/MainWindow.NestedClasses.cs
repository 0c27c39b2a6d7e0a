/*
 * Nested helpers of the main window. CommandHandlers holds a ribbon command callback and
 * predicates over tasks and scripts. FloatingWindowRibbonClosure carries an owner and a window
 * info so a floating window ribbon can be added later through a parameterless call.
 */
using System.Windows.Input;
using TeltaTro.Types;

namespace GartaTix
{
    public partial class MainWindow
    {
        private sealed partial class CommandHandlers {
            /// <summary>
            /// The flag marks the command as coming from the main ribbon only while the shared
            /// handler runs; the finally block clears it even when the handler throws.
            /// </summary>
            internal void OnRibbonCommandExecuted(object o, ExecutedRoutedEventArgs args) {
                try {
                    TeltaTro.Application.TeltaTroApplication.Instance._fromMainProRibbon = true;
                    TeltaTro.Application.TeltaTroApplication.Instance.CommandBinding_OnExecuted(o, args);
                } finally {
                    TeltaTro.Application.TeltaTroApplication.Instance._fromMainProRibbon = false;
                }
            }

            internal void ClearSuspendedEventsCallback(object o) {
                (GartaTixApplication.Instance as GartaTixApplicationImpl)?.ClearSuspendedEvents();
            }

            internal bool IsRunning(ITaskBase x) {
                return x.CurrentStatus == TaskStatus.Running;
            }

            /// <summary>
            /// Cancelled and Completed both count as finished; other statuses do not.
            /// </summary>
            internal bool IsFinished(ITaskBase x) {
                return x.CurrentStatus == TaskStatus.Cancelled || x.CurrentStatus == TaskStatus.Completed;
            }

            /// <summary>
            /// True only for scripts that have a file path and unsaved changes; a script with no
            /// path is excluded even when modified.
            /// </summary>
            internal bool IsModifiedSavedScript(ITeltaTroScript x) {
                return !string.IsNullOrWhiteSpace(x.FilePath) && x.IsModified;
            }

            internal string GetScriptName(ITeltaTroScript x) {
                return x.Name;
            }
        }

        private sealed class FloatingWindowRibbonClosure {
            public MainWindow owner;

            public TeltaTro.Types.WindowInfo wi;

            public FloatingWindowRibbonClosure() {
            }

            /// <summary>
            /// owner and wi must both be set before this is called.
            /// </summary>
            internal void AddRibbon() {
                owner.AddFloatingWindowRibbon(wi);
            }
        }
    }
}
