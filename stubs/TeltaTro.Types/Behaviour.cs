// Stand-in for the host's TeltaTro.Types object model: the attached-behaviour helper (TeltaTro.Types.Behaviour)
// that turns a routed event into a command call.
using System;
using System.Windows;
using System.Windows.Input;

namespace TeltaTro.Types.Behaviour
{
    /// <summary>Makes attached properties that run an ICommand when a routed event is raised on the element.</summary>
    public static partial class EventBehaviorFactory
    {
        /// <summary>Registers an attached ICommand property: while set on an element, the routed event runs the command
        /// with the event args as parameter (when CanExecute allows).</summary>
        public static DependencyProperty CreateCommandExecutionEventBehavior(RoutedEvent routedEvent, string propertyName, Type ownerType)
        {
            var behavior = new ExecuteCommandOnRoutedEventBehavior(routedEvent);
            return DependencyProperty.RegisterAttached(propertyName, typeof(ICommand), ownerType,
                new PropertyMetadata(null, behavior.PropertyChangedHandler));
        }

        private sealed class ExecuteCommandOnRoutedEventBehavior
        {
            private readonly RoutedEvent _routedEvent;
            private readonly Delegate _handler;
            private DependencyProperty _property;

            public ExecuteCommandOnRoutedEventBehavior(RoutedEvent routedEvent)
            {
                _routedEvent = routedEvent;
                // The routed event's own handler type (e.g. RoutedPropertyChangedEventHandler<double>) bound to HandleEvent.
                _handler = Delegate.CreateDelegate(routedEvent.HandlerType, this,
                    typeof(ExecuteCommandOnRoutedEventBehavior).GetMethod(nameof(HandleEvent), System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance));
            }

            public void PropertyChangedHandler(DependencyObject sender, DependencyPropertyChangedEventArgs e)
            {
                _property = e.Property;
                var element = sender as UIElement;
                if (element == null)
                    return;
                if (e.OldValue != null)
                    element.RemoveHandler(_routedEvent, _handler);
                if (e.NewValue != null)
                    element.AddHandler(_routedEvent, _handler);
            }

            private void HandleEvent(object sender, RoutedEventArgs e)
            {
                var element = sender as DependencyObject;
                var command = element?.GetValue(_property) as ICommand;
                if (command != null && command.CanExecute(e))
                    command.Execute(e);
            }
        }
    }
}
