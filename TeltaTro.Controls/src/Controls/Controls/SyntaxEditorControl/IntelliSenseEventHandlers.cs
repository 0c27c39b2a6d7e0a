/*
 * Passes preview key and text-input events to a list of registered handlers, and implements the
 * same handler interface itself so it can stand in for a single handler. Handlers run in the order
 * they were added, and dispatch stops at the first one that reports the event handled. A handler
 * that is already present is not added again.
 */
using System.Collections.Generic;
using System.Windows.Input;

namespace TeltaTro.Controls.Controls.SyntaxEditorControl
{
    internal class IntellisenseEventHandlers : IIntellisenseEventHandler
    {
        private readonly List<IIntellisenseEventHandler> _handlers = new List<IIntellisenseEventHandler>();

        public IntellisenseEventHandlers(IIntellisenseEventHandler handler)
        {
            if (!_handlers.Contains(handler))
                _handlers.Add(handler);
        }

        public void AddHandler(IIntellisenseEventHandler handler)
        {
            if (!_handlers.Contains(handler))
                _handlers.Add(handler);
        }
        public void RemoveHandler(IIntellisenseEventHandler handler)
        {
            if (_handlers.Contains(handler))
                _handlers.Remove(handler);
        }
        public void Clear()
        {
            _handlers.Clear();
        }
        public bool PreviewKeyDown(object sender, KeyEventArgs args)
        {
            bool handled = false;
            // Iterate a copy so a handler can add or remove handlers during dispatch without
            // invalidating the loop.
            var handlers = new List<IIntellisenseEventHandler>(_handlers);
            foreach (var handler in handlers)
            {
                // Short-circuit: once any handler returns true, the later handlers never see the
                // event.
                if (handled)
                    break;
                handled = handler.PreviewKeyDown(sender, args);
            }
            return handled;
        }
        public bool PreviewTextInput(object sender, TextCompositionEventArgs args)
        {
            bool handled = false;
            var handlers = new List<IIntellisenseEventHandler>(_handlers);
            foreach (var handler in handlers)
            {
                if (handled)
                    break;
                handled = handler.PreviewTextInput(sender,  args);
            }
            return handled;
        }
    }
}
