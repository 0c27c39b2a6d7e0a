using System;
using System.Collections.Generic;
using System.Windows.Input;

namespace TeltaTro.Controls
{
  /// <summary>
  /// Class WaitCursor.
  /// </summary>
  public class WaitCursor : IDisposable
  {
    /// <summary>
    /// This stack is shared by all instances, so nested scopes restore the cursor they replaced.
    /// Instances must be disposed in reverse creation order on the UI thread.
    /// </summary>
    static readonly Stack<Cursor> SStack = new Stack<Cursor>();

    /// <summary>
    /// Constructor
    /// </summary>
    public WaitCursor() : this(Cursors.Wait)
    {
    }

    /// <summary>
    /// Change the wait cursor temporarily
    /// </summary>
    public WaitCursor(Cursor changeToCursor)
    {
      SStack.Push(changeToCursor);
      if (Mouse.OverrideCursor != changeToCursor)
      {
        Mouse.OverrideCursor = changeToCursor;
      }
    }

    /// <summary>
    /// Dispose
    /// </summary>
    public void Dispose()
    {
      SStack.Pop();

      // When the stack is empty, null clears the override and restores normal cursors.
      var oc = SStack.Count > 0 ? SStack.Peek() : null;
      if (Mouse.OverrideCursor != oc)
      {
        Mouse.OverrideCursor = oc;
      }
    }
  }
}
