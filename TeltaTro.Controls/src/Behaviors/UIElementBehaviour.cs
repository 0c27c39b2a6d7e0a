/*
 * Gives any element an attached LostFocusCommand property, built by EventBehaviorFactory from
 * UIElement.LostFocusEvent and read or written through the static accessors below.
 */
using System.Windows;
using System.Windows.Input;
using TeltaTro.Types.Behaviour;

namespace TeltaTro.Behaviors
{
    /// <summary>
    /// UIElement behaviors
    /// </summary>
    public static class UIElementBehaviour
    {
        /// <summary>
        /// LostFocusEvent bubbles, so a container holding this property is on the route when a
        /// child element loses focus.
        /// </summary>
        public static readonly DependencyProperty LostFocusCommand = EventBehaviorFactory.CreateCommandExecutionEventBehavior(UIElement.LostFocusEvent, "LostFocusCommand", typeof(UIElementBehaviour));

        /// <summary>
        /// Set the LostFocusCommand
        /// </summary>
        public static void SetLostFocusCommand(DependencyObject o, ICommand value)
        {
            o.SetValue(LostFocusCommand, value);
        }

        /// <summary>
        /// Get the LostFocusCommand
        /// </summary>
        public static ICommand GetLostFocusCommand(DependencyObject o)
        {
            return o.GetValue(LostFocusCommand) as ICommand;
        }

    }
}
