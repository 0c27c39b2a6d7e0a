/*
 * Static visual-tree searches used by the controls. They descend depth first for a child of an
 * exact type, for every child assignable to a type, or for a child by name, and climb to the
 * nearest ancestor of a type. The single-result searches log any exception through LogUtil and
 * return null instead of throwing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using System.Linq;
using TeltaTro.RasterEngine.UI.Helpers;
using TeltaTro.RasterEngine.OM;

namespace TeltaTro.RasterEngine.UI.Controls
{
    /// <summary>
    /// This static class is used for searching Parent and child items of UI
    /// Check here from MSDN for more info http://msdn.microsoft.com/en-us/library/system.windows.media.visualtreehelper.aspx
    /// </summary>
    public class MIRasterVisualTreeHelper
    {
        /// <summary>
        /// Depth-first, in child order. A child whose runtime type equals T exactly stops the loop,
        /// so subclasses of T are not matched this way; otherwise the child's subtree is searched
        /// before its next sibling.
        /// </summary>
        public static T FindChild<T>(DependencyObject obj) where T : DependencyObject
        {
            try
            {
                if (obj == null)
                    return default(T);
				
			    DependencyObject foundChild = null;

			    for (int i = 0; i < VisualTreeHelper.GetChildrenCount(obj); i++) 
			    {
				    foundChild = VisualTreeHelper.GetChild(obj, i);

				    if (foundChild != null) 
				    {
					    if (foundChild.GetType() == typeof(T)) break;
					    else 
					    {
						    foundChild = (DependencyObject)MIRasterVisualTreeHelper.FindChild<T>(foundChild);

						    if (foundChild != null) 
						    {
							    if (foundChild.GetType() == typeof(T)) break;
						    }
					    }
				    }
			    }

                return foundChild as T;
            }
            catch (Exception ex)
            {
                LogUtil.WriteLog(ex);
                return default(T);
            }
            
        }

        /// <summary>
        /// Lazy depth-first enumeration of descendants assignable to T. A match is yielded without
        /// searching inside it, so a T nested in another T is not returned; a null parent yields
        /// nothing.
        /// </summary>
        public static IEnumerable<T> FindVisualChildren<T>(DependencyObject parent) where T : DependencyObject
        {
            int childrenCount = 0;
            if (parent != null)
            {
                childrenCount = VisualTreeHelper.GetChildrenCount(parent);
            }

            for (int i = 0; i < childrenCount; i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(parent, i);
                if (child as T == null)
                {
                    foreach (T childOfChild in FindVisualChildren<T>(child))
                        yield return childOfChild;
                }
                else
                {
                    yield return (T)child;
                }
            }
        }

        /// <summary>
        /// Starts at the parent of v, so v itself is never returned, and gives the nearest ancestor
        /// assignable to T, or null at the root.
        /// </summary>
        public static T FindParent<T>(Visual v) where T : Visual
        {
            try
            {
                if (v == null)
                    return default(T);

                while ((v = VisualTreeHelper.GetParent(v) as Visual) != null)
                {
                    T tv = v as T;
                    if (tv != null)
                    {
                        return tv;
                    }
                }
                return default(T);
            }
            catch (Exception ex)
            {
                LogUtil.WriteLog(ex);
                return default(T);
            }
        }

        /// <summary>
        /// Pre-order search comparing each child's Name. The first element with the name ends the
        /// search, giving null when that element is not a T.
        /// </summary>
        public static T FindVisualChildByName<T>(DependencyObject parent, string name) where T : DependencyObject
        {
            try
            {
                if (parent == null)
                    return default(T);

                for (int i = 0; i < VisualTreeHelper.GetChildrenCount(parent); i++)
                {
                    DependencyObject child = VisualTreeHelper.GetChild(parent, i);
                    
                    if (child.GetValue(FrameworkElement.NameProperty) as string == name)
                        return child as T;

                    var childOfChild = FindVisualChildByName<T>(child, name);
                    if (childOfChild != null)
                        return childOfChild;
                }
                return default(T);
            }
            catch (Exception ex)
            {
                LogUtil.WriteLog(ex);
                return default(T);
            }
        }

        /// <summary>
        /// Finds the nearest PropertyGrid above element and toggles its splitter; without one,
        /// nothing changes.
        /// </summary>
        public static void EnablePropertyGridSplitter(FrameworkElement element, bool isEnabled)
        {
            var propertyGrid = FindParent<PropertyGrid>(element);
            if(propertyGrid != null)
                propertyGrid.IsSplitterEnabled = isEnabled;
            
        }
    }
}
