/*
 * Decides whether a task's Start, Pause, Cancel or Remove button is shown, using a multi-binding
 * of the task status, a flag for paused tasks and the button's identity. Every answer is Visible
 * or Collapsed, and anything unrecognised collapses the button. Conversion runs one way only.
 */
using System;
using System.Windows;
using System.Windows.Data;
using TeltaTro.Types;

namespace TeltaTro.Controls
{
    /// <summary>
    /// Class Name: TaskStatusToButtonVisibilityConverter
    /// Parent Class: IMultiValueConverter
    /// Purpose: This is a class to Convert enum task status of buttons to visibility
    /// </summary>
    public sealed class TaskStatusToButtonVisibilityConverter : IMultiValueConverter
    {
        /// <summary>
        /// Expects values in the order status, bool, ButtonId. Only values[0] is type-checked, so
        /// the casts throw if values[1] or values[2] has another type. When values[0] is not a
        /// TaskStatus, for example while a binding is still unresolved, the method falls through to
        /// Collapsed.
        /// </summary>
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (values[0] is TaskStatus)
            {
                var status = (TaskStatus)values[0];
                var hasPausedTasks = (bool) values[1];
                var id = (ButtonId) values[2];
                switch (status)
                {
                    // A task that has not started, or whose state is unknown, shows Start and
                    // Remove but never Pause or Cancel.
                    case TaskStatus.None:
                    case TaskStatus.Unknown:
                        switch (id)
                        {
                            case ButtonId.Start:
                                return Visibility.Visible;
                            case ButtonId.Pause:
                                return Visibility.Collapsed;
                            case ButtonId.Cancel:
                                return Visibility.Collapsed;
                            case ButtonId.Remove:
                                return Visibility.Visible;
                        }
                        // A ButtonId not handled above leaves the inner switch and ends at the
                        // Collapsed return below; the same holds after every status case.
                        break;
                    // While executing, Start and Remove are hidden. Pause and Cancel show only
                    // when hasPausedTasks is true, so with it false all four buttons are
                    // collapsed.
                    case TaskStatus.Executing:
                        switch (id)
                        {
                            case ButtonId.Start:
                                return Visibility.Collapsed;
                            case ButtonId.Pause:
                                return hasPausedTasks ? Visibility.Visible : Visibility.Collapsed;
                            case ButtonId.Cancel:
                                return hasPausedTasks ? Visibility.Visible : Visibility.Collapsed;
                            case ButtonId.Remove:
                                return Visibility.Collapsed;
                        }
                        break;
                    // A paused task shows only Start, regardless of hasPausedTasks.
                    case TaskStatus.Paused:
                        switch (id)
                        {
                            case ButtonId.Start:
                                return Visibility.Visible;
                            case ButtonId.Pause:
                                return Visibility.Collapsed;
                            case ButtonId.Cancel:
                                return Visibility.Collapsed;
                            case ButtonId.Remove:
                                return Visibility.Collapsed;
                        }
                        break;
                    // Cancelling, Cancelled and Completed share one pattern: Remove is visible,
                    // Pause and Cancel are hidden, and Start follows hasPausedTasks.
                    case TaskStatus.Cancelling:
                        switch (id)
                        {
                            case ButtonId.Start:
                                return hasPausedTasks ? Visibility.Visible : Visibility.Collapsed;
                            case ButtonId.Pause:
                                return Visibility.Collapsed;
                            case ButtonId.Cancel:
                                return Visibility.Collapsed;
                            case ButtonId.Remove:
                                return Visibility.Visible;
                        }
                        break;
                    case TaskStatus.Cancelled:
                        switch (id)
                        {
                            case ButtonId.Start:
                                return hasPausedTasks ? Visibility.Visible : Visibility.Collapsed;
                            case ButtonId.Pause:
                                return Visibility.Collapsed;
                            case ButtonId.Cancel:
                                return Visibility.Collapsed;
                            case ButtonId.Remove:
                                return Visibility.Visible;
                        }
                        break;
                    case TaskStatus.Completed:
                        switch (id)
                        {
                            case ButtonId.Start:
                                return hasPausedTasks ? Visibility.Visible : Visibility.Collapsed;
                            case ButtonId.Pause:
                                return Visibility.Collapsed;
                            case ButtonId.Cancel:
                                return Visibility.Collapsed;
                            case ButtonId.Remove:
                                return Visibility.Visible;
                        }
                        break;
                    // Any other status collapses every button.
                    default:
                        return Visibility.Collapsed;
                }
            }

            return Visibility.Collapsed;
        }

        /// <summary>
        /// Throws, so the binding must be one-way.
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
