using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using TeltaTro.Controls.Controls.SyntaxEditorControl;
using TeltaTro.Controls.ViewModels;

namespace TeltaTro.Controls
{
    /// <summary>
    /// Finds elements in the visual tree.
    /// </summary>
    public static class ControlUtil
    {
        /// <summary>
        /// The first descendant of <paramref name="parent"/> of type <typeparamref name="T"/> whose name is
        /// <paramref name="childName"/> (any name when it is null or empty), searching the visual tree depth first.
        /// </summary>
        public static T FindChild<T>(DependencyObject parent, string childName) where T : DependencyObject
        {
            if (parent == null)
            {
                return null;
            }
            int count = VisualTreeHelper.GetChildrenCount(parent);
            for (int i = 0; i < count; i++)
            {
                var child = VisualTreeHelper.GetChild(parent, i);
                if (child is T typed && (string.IsNullOrEmpty(childName) || (child is FrameworkElement fe && fe.Name == childName)))
                {
                    return typed;
                }
                var found = FindChild<T>(child, childName);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }
    }

    /// <summary>
    /// The task manager's row buttons.
    /// </summary>
    public enum ButtonId
    {
        Start,
        Pause,
        Cancel,
        Remove
    }

    /// <summary>
    /// Length conversions for WPF.
    /// </summary>
    public static class WpfUnitExtensions
    {
        /// <summary>A font size in points as WPF device-independent pixels (96 per inch).</summary>
        public static double PointsToWpfPixels(this double points)
        {
            return points * 96.0 / 72.0;
        }
    }
}

namespace TeltaTro.MelsaNex.Base
{
    /// <summary>
    /// Small helpers of the WPF view models.
    /// </summary>
    public static class WpfHelper
    {
        /// <summary>The tolerance of <see cref="DoublesEqual(double, double)"/>.</summary>
        public const double DefaultEpsilon = 1e-9;

        public static bool DoublesEqual(double a, double b)
        {
            return DoublesEqual(a, b, DefaultEpsilon);
        }

        /// <summary>True when the two values differ by no more than <paramref name="epsilon"/> (or are both NaN).</summary>
        public static bool DoublesEqual(double a, double b, double epsilon)
        {
            if (double.IsNaN(a) || double.IsNaN(b))
            {
                return double.IsNaN(a) && double.IsNaN(b);
            }
            return a == b || Math.Abs(a - b) <= epsilon;
        }
    }
}

namespace TeltaTro.MelsaNex.Controls
{
    /// <summary>
    /// Walks up the visual tree.
    /// </summary>
    public static class MiVisualTreeHelper
    {
        /// <summary>The nearest ancestor of <paramref name="child"/> (or the element itself) of type <typeparamref name="T"/>.</summary>
        public static T FindParent<T>(DependencyObject child) where T : DependencyObject
        {
            var current = child;
            while (current != null)
            {
                if (current is T typed)
                {
                    return typed;
                }
                current = current is Visual || current is System.Windows.Media.Media3D.Visual3D
                    ? VisualTreeHelper.GetParent(current)
                    : LogicalTreeHelper.GetParent(current);
            }
            return null;
        }

        /// <summary>The first descendant of <paramref name="parent"/> in the visual tree of type <typeparamref name="T"/>, searched breadth first; null when none.</summary>
        public static T FindChild<T>(DependencyObject parent) where T : DependencyObject
        {
            if (parent == null)
            {
                return null;
            }
            var queue = new System.Collections.Generic.Queue<DependencyObject>();
            queue.Enqueue(parent);
            while (queue.Count > 0)
            {
                var current = queue.Dequeue();
                if (!(current is Visual) && !(current is System.Windows.Media.Media3D.Visual3D))
                {
                    continue;
                }
                for (int i = 0; i < VisualTreeHelper.GetChildrenCount(current); i++)
                {
                    var child = VisualTreeHelper.GetChild(current, i);
                    if (child is T typed)
                    {
                        return typed;
                    }
                    queue.Enqueue(child);
                }
            }
            return null;
        }
    }
}

namespace TeltaTro.Controls.Controls
{
    /// <summary>
    /// Inserts tokens (tables, columns, functions, operators) into the query editors.
    /// </summary>
    internal static class EditorExtensionTables
    {
        /// <summary>
        /// Puts <paramref name="text"/> at the caret of the editor (over its selection), with a space before
        /// it when it would touch the previous word, and the caret after it.
        /// </summary>
        public static void SmartInsertText(Control editor, SqlScriptBuilderViewModel model, string text, bool replaceWord, IntellisenseItemGroup itemType, object item, bool setFocus)
        {
            if (string.IsNullOrEmpty(text))
            {
                return;
            }
            RichTextBox box = editor as RichTextBox ?? (editor as RichSyntaxEditor)?.TextBox;
            if (box != null)
            {
                var selection = box.Selection;
                var before = selection.Start.GetTextInRun(LogicalDirection.Backward);
                string insert = !string.IsNullOrEmpty(before) && !char.IsWhiteSpace(before[before.Length - 1]) && before[before.Length - 1] != '(' && before[before.Length - 1] != '.'
                    ? " " + text : text;
                selection.Text = insert;
                box.CaretPosition = selection.End;
                if (setFocus)
                {
                    box.Focus();
                }
                return;
            }
            if (editor is TextBox textBox)
            {
                int start = textBox.SelectionStart;
                textBox.SelectedText = text;
                textBox.CaretIndex = start + text.Length;
                if (setFocus)
                {
                    textBox.Focus();
                }
            }
        }
    }
}
