/*
 * Picks a progress bar brush for a task from its status and its messages, looking brush keys up in
 * ResourceDictionary. That dictionary must be set before the first conversion, because every path,
 * the error path included, indexes it. Any warning message overrides the colour the status would
 * give.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media.Imaging;
using TeltaTro.Types;

namespace TeltaTro.Controls
{
    /// <summary>
    /// Class Name: TaskStatusToProgressBarColor
    /// Parent Class: IMultiValueConverter
    /// Purpose: This is a class to Convert enum task status and its severity to progress bar color
    /// </summary>
    public sealed class TaskStatusToProgressBarColor : IMultiValueConverter
    {
        private ResourceDictionary _resourceDictionary;
        public ResourceDictionary ResourceDictionary
        {
            get => _resourceDictionary;
            set => _resourceDictionary = value;
        }

        /// <summary>
        /// Values are the status, a read-only collection of ITaskMessage and an Image; the
        /// collection is copied into a list before it is searched. Any exception, such as a null
        /// collection or a wrong type, yields the cancelled brush, and so does a first value that
        /// is not a TaskStatus.
        /// </summary>
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (values[0] is TaskStatus)
                {
                    var status = (TaskStatus)values[0];
                    var list = new List<ITaskMessage>((IReadOnlyCollection<ITaskMessage>) values[1]);
                    // A single Warning-severity message is enough. As a side effect it swaps the
                    // Image's source to the warning icon, then returns the warning brush before
                    // the status is looked at.
                    if (list.Any(x => x.Severity == MessageSeverity.Warning))
                    {
                        var iconImage = (Image) values[2];
                        iconImage.Source = new BitmapImage(new Uri("pack://application:,,,/TeltaTro.StyleResources;component/Images/Tasks/jobWarnings_16x16.png"));
                        return _resourceDictionary["ProgressBarWarningBrush"]; ;
                    }

                    switch (status)
                    {
                        // None and Completed share the running brush with Executing. Unknown and
                        // any unlisted status get the warning brush.
                        case TaskStatus.None:
                        case TaskStatus.Executing:
                        case TaskStatus.Completed:
                            return _resourceDictionary["ProgressBarRunningBrush"];
                        case TaskStatus.Cancelling:
                        case TaskStatus.Cancelled:
                            return _resourceDictionary["ProgressBarCancelledBrush"];
                        case TaskStatus.Paused:
                            return _resourceDictionary["ProgressBarPausedBrush"];
                        case TaskStatus.Unknown:
                        default:
                            return _resourceDictionary["ProgressBarWarningBrush"];
                    }
                }
            }
            catch
            {
                return _resourceDictionary["ProgressBarCancelledBrush"];
            }
            return _resourceDictionary["ProgressBarCancelledBrush"];
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
