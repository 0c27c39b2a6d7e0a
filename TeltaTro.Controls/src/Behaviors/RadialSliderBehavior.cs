/*
 * Exposes two attached ICommand properties, each built by EventBehaviorFactory from a mouse routed
 * event, a name string and this owner type, so XAML can tie commands to a left-button press and
 * release. Each property has a static Set/Get pair that WPF finds by name, so the accessor names
 * must match the registered string.
 */
using System.Windows;
using System.Windows.Input;
using TeltaTro.Types.Behaviour;

namespace TeltaTro.Behaviors
{
    public static class RadialSliderBehavior
    {
        /// <summary>
        /// Preview events tunnel from the root down, so an ancestor using this property is reached
        /// before the target element's own handlers run.
        /// </summary>
        public static readonly DependencyProperty PreviewMouseLeftButtonDownCommand = EventBehaviorFactory.CreateCommandExecutionEventBehavior(UIElement.PreviewMouseLeftButtonDownEvent, "PreviewMouseLeftButtonDownCommand", typeof(RadialSliderBehavior));
        public static void SetPreviewMouseLeftButtonDownCommand(DependencyObject o, ICommand value)
        {
            o.SetValue(PreviewMouseLeftButtonDownCommand, value);
        }

        public static ICommand GetPreviewMouseLeftButtonDownCommand(DependencyObject o)
        {
            return o.GetValue(PreviewMouseLeftButtonDownCommand) as ICommand;
        }

        public static readonly DependencyProperty PreviewMouseLeftButtonUpCommand = EventBehaviorFactory.CreateCommandExecutionEventBehavior(UIElement.PreviewMouseLeftButtonUpEvent, "PreviewMouseLeftButtonUpCommand", typeof(RadialSliderBehavior));
        public static void SetPreviewMouseLeftButtonUpCommand(DependencyObject o, ICommand value)
        {
            o.SetValue(PreviewMouseLeftButtonUpCommand, value);
        }

        public static ICommand GetPreviewMouseLeftButtonUpCommand(DependencyObject o)
        {
            return o.GetValue(PreviewMouseLeftButtonUpCommand) as ICommand;
        }
    }
}
