using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Media;
using TeltaTro.Commands;

namespace GartaTix
{
    /// <summary>
    /// Visual and logical tree look-ups the shell uses on the ribbon, the docking manager and the
    /// title bar, and the small string and command-id helpers next to them.
    /// </summary>
    internal static class VisualTreeExtensions
    {
        /// <summary>The first descendant of type T (with that name, when one is given), searched breadth first; null when none.</summary>
        public static T FindChild<T>(this DependencyObject parent, string childName = null) where T : DependencyObject
        {
            if (parent == null)
                return null;
            var queue = new Queue<DependencyObject>();
            queue.Enqueue(parent);
            while (queue.Count > 0)
            {
                var current = queue.Dequeue();
                foreach (var child in Children(current))
                {
                    if (child is T match && (childName == null || (child as FrameworkElement)?.Name == childName))
                        return match;
                    queue.Enqueue(child);
                }
            }
            return null;
        }

        /// <summary>Every descendant of type T, searched breadth first.</summary>
        public static IEnumerable<T> FindChildren<T>(this DependencyObject parent) where T : DependencyObject
        {
            var found = new List<T>();
            if (parent == null)
                return found;
            var queue = new Queue<DependencyObject>();
            queue.Enqueue(parent);
            while (queue.Count > 0)
            {
                foreach (var child in Children(queue.Dequeue()))
                {
                    if (child is T match)
                        found.Add(match);
                    queue.Enqueue(child);
                }
            }
            return found;
        }

        /// <summary>The nearest ancestor of type T in the visual tree (the logical tree where there is no visual parent); null when none.</summary>
        public static T FindParent<T>(this DependencyObject child) where T : DependencyObject
        {
            var current = Parent(child);
            while (current != null && !(current is T))
                current = Parent(current);
            return current as T;
        }

        /// <summary>The nearest ancestor of type T in the logical tree; null when none.</summary>
        public static T FindParentLogicalTree<T>(this DependencyObject child) where T : DependencyObject
        {
            var current = child == null ? null : LogicalTreeHelper.GetParent(child);
            while (current != null && !(current is T))
                current = LogicalTreeHelper.GetParent(current);
            return current as T;
        }

        /// <summary>The elements of the window hit at the point (relative to relativeTo), topmost first, without the one to skip.</summary>
        public static IEnumerable<UIElement> FindAllElementsUnderMouse(this Visual root, Point point, UIElement relativeTo, UIElement skip)
        {
            var hits = new List<UIElement>();
            if (root == null)
                return hits;
            var rootPoint = relativeTo != null && root is UIElement ? relativeTo.TranslatePoint(point, (UIElement)root) : point;
            VisualTreeHelper.HitTest(root, null, result =>
            {
                if (result.VisualHit is UIElement element && element != skip && !hits.Contains(element))
                    hits.Add(element);
                return HitTestResultBehavior.Continue;
            }, new PointHitTestParameters(rootPoint));
            return hits;
        }

        /// <summary>The command id enum (marked with [Command]) that defines the id; null when no command has it.</summary>
        public static Type GetTypeForIntId(this int id)
        {
            return typeof(MapBasicCommand).Assembly.GetTypes()
                .Where(t => t.IsEnum && t.GetCustomAttributes(typeof(CommandAttribute), false).Any())
                .FirstOrDefault(t => Enum.GetValues(t).Cast<object>().Any(v => Convert.ToInt32(v, CultureInfo.InvariantCulture) == id));
        }

        /// <summary>string.Format with the invariant culture.</summary>
        public static string FormatInvariant(this string format, params object[] args)
        {
            return string.Format(CultureInfo.InvariantCulture, format, args);
        }

        private static IEnumerable<DependencyObject> Children(DependencyObject parent)
        {
            if (parent is Visual || parent is System.Windows.Media.Media3D.Visual3D)
            {
                var count = VisualTreeHelper.GetChildrenCount(parent);
                if (count > 0)
                {
                    for (var i = 0; i < count; i++)
                        yield return VisualTreeHelper.GetChild(parent, i);
                    yield break;
                }
            }
            foreach (var child in LogicalTreeHelper.GetChildren(parent).OfType<DependencyObject>())
                yield return child;
        }

        private static DependencyObject Parent(DependencyObject child)
        {
            if (child == null)
                return null;
            var parent = child is Visual || child is System.Windows.Media.Media3D.Visual3D ? VisualTreeHelper.GetParent(child) : null;
            return parent ?? LogicalTreeHelper.GetParent(child);
        }
    }
}
