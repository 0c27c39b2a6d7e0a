using System;
using System.Windows.Input;

namespace Utilities
{
    /// <summary>
    /// Shows the wait cursor over the application until disposed, then puts back the cursor it replaced.
    /// </summary>
    public class WaitCursor : IDisposable
    {
        private readonly Cursor _previous;
        private bool _disposed;

        public WaitCursor()
        {
            _previous = Mouse.OverrideCursor;
            Mouse.OverrideCursor = Cursors.Wait;
        }

        public void Dispose()
        {
            if (_disposed)
                return;
            _disposed = true;
            Mouse.OverrideCursor = _previous;
        }
    }
}
