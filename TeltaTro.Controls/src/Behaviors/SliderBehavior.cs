/*
 * Attaches ICommand properties to a slider's value changes and to the start and end of a thumb
 * drag, each built by EventBehaviorFactory from the routed event, its name string and this owner
 * type. XAML reaches each property through the matching static Set/Get pair.
 */
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using TeltaTro.Types.Behaviour;

namespace TeltaTro.Behaviors
{
    public static class SliderBehavior
    {
        public static readonly DependencyProperty ValueChangedCommand = EventBehaviorFactory.CreateCommandExecutionEventBehavior(RangeBase.ValueChangedEvent, "ValueChangedCommand", typeof(SliderBehavior));
        public static void SetValueChangedCommand(DependencyObject o, ICommand value)
        {
            o.SetValue(ValueChangedCommand, value);
        }

        public static ICommand GetValueChangedCommand(DependencyObject o)
        {
            // The as cast gives null when the property is unset or holds another type, so callers
            // must allow for null.
            return o.GetValue(ValueChangedCommand) as ICommand;
        }

        /// <summary>
        /// Thumb.DragStartedEvent bubbles, so setting this on the Slider itself puts the Slider on
        /// the route of drags on the thumb inside its template.
        /// </summary>
        public static readonly DependencyProperty DragStartedCommand = EventBehaviorFactory.CreateCommandExecutionEventBehavior(Thumb.DragStartedEvent, "DragStartedCommand", typeof(SliderBehavior));
        public static void SetDragStartedCommand(DependencyObject o, ICommand value)
        {
            o.SetValue(DragStartedCommand, value);
        }
        public static ICommand GetDragStartedCommand(DependencyObject o)
        {
            return o.GetValue(DragStartedCommand) as ICommand;
        }

        public static readonly DependencyProperty DragCompletedCommand = EventBehaviorFactory.CreateCommandExecutionEventBehavior(Thumb.DragCompletedEvent, "DragCompletedCommand", typeof(SliderBehavior));
        public static void SetDragCompletedCommand(DependencyObject o, ICommand value)
        {
            o.SetValue(DragCompletedCommand, value);
        }

        public static ICommand GetDragCompletedCommand(DependencyObject o)
        {
            return o.GetValue(DragCompletedCommand) as ICommand;
        }
    }
}
