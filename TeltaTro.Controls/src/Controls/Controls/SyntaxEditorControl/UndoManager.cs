/*
 * Undo/redo history of whole-text snapshots, each with a caret offset. A current unit holds the
 * latest snapshot: AddUndoUnit replaces it (only while IsEnabled), and LockUndoUnit pushes it onto
 * the undo stack and starts a blank one. Undo pops the undo stack, pushes the current unit onto
 * the redo stack, and makes the popped unit current; Redo is the mirror image. When the needed
 * stack is empty, Pop throws, the exception is swallowed, and the current unit comes back
 * unchanged. Trailing '\r' and '\n' are trimmed from the returned unit's own Text, so the stored
 * snapshot is altered too.
 */
using System.Collections.Generic;
namespace TeltaTro.Controls.Controls.SyntaxEditorControl
{
    internal class UndoUnit
    {
        public int CaretOffsetFromEnd { get; set; }

        public string Text { get; set; } = string.Empty;
    }

    internal class UndoManager
    {
        /// <summary>
        /// The snapshot not yet on either stack; it is what Undo moves to the redo stack.
        /// </summary>
        private UndoUnit _currentUndoUnit = new UndoUnit();
        private readonly char[] _trailingNewLineChars = { '\r', '\n' };
        private readonly Stack<UndoUnit> _undoStack = new Stack<UndoUnit>();
        private readonly Stack<UndoUnit> _redoStack = new Stack<UndoUnit>();

        public bool IsEnabled { get; set; }

        public UndoManager()
        {
            IsEnabled = true;
        }

        /// <summary>
        /// Pushes regardless of IsEnabled, and pushes even a blank unit.
        /// </summary>
        public void LockUndoUnit()
        {
            _undoStack.Push(_currentUndoUnit);
            _currentUndoUnit = new UndoUnit();
        }

        /// <summary>
        /// Ignored while IsEnabled is false; calling it twice before LockUndoUnit keeps only the
        /// second unit.
        /// </summary>
        public void AddUndoUnit(UndoUnit unit)
        {
            if (!IsEnabled)
                return;

            _currentUndoUnit = unit;
        }

        public void ClearUndoStack()
        {
            _undoStack.Clear();
            _redoStack.Clear();
        }

        public bool CanUndo() { return _undoStack.Count > 0; }
        public bool CanRedo() { return _redoStack.Count > 0; }

        public UndoUnit Undo()
        {
            UndoUnit result = _currentUndoUnit;

            try
            {
                // Pop runs first, so an empty undo stack throws before either stack or the current
                // unit changes.
                result = _undoStack.Pop();
                _redoStack.Push(_currentUndoUnit);
                _currentUndoUnit = result;
            }
            catch (System.Exception)
            {
                // ignored
            }

            // Undoing twice in a row swaps units: A current with B on the undo stack returns B and
            // leaves A on the redo stack.
            result.Text = result.Text.TrimEnd(_trailingNewLineChars);
            return result;
        }

        public UndoUnit Redo()
        {
            UndoUnit result = _currentUndoUnit;

            try
            {
                result = _redoStack.Pop();
                // On an empty redo stack, Pop throws first and nothing moves.
                _undoStack.Push(_currentUndoUnit);
                _currentUndoUnit = result;
            }
            catch (System.Exception)
            {
                // ignored
            }

            result.Text = result.Text.TrimEnd(_trailingNewLineChars);
            return result;
        }
    }
}
