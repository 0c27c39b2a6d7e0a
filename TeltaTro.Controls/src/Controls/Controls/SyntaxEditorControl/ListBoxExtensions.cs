/*
 * Gives a ListBox page-up and page-down moves that shift the selection by about a viewport's worth
 * of items, wrapping around at either end. Each move finds the first ScrollViewer in the list
 * box's visual tree and takes the height of the first generated item container with nonzero
 * height. The step count comes from the viewer height. The move then scrolls to the top or bottom
 * and brings the new selection into view.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace TeltaTro.Controls.Controls.SyntaxEditorControl;

public static class ListBoxExtensions
{
    public static void LogicalPageUp(this ListBox listBox)
    {
        var scrollViewer = (ScrollViewer)GetVisualChild<ScrollViewer>(listBox);

        double itemHeight = 0.0;
        // Only generated containers have a height; ContainerFromItem returns null for items that
        // have none, so the loop stops at the first measured one.
        foreach (var item in listBox.Items)
        {
            var listBoxItem = listBox.ItemContainerGenerator.ContainerFromItem(item) as FrameworkElement;
            if (listBoxItem != null && Math.Abs(listBoxItem.ActualHeight - 0.0) > 0.0)
            {
                itemHeight = listBoxItem.ActualHeight;
                break;
            }
        }
        
        // Example: a 200-pixel viewport with 20-pixel items jumps 10 items. If no item has been
        // measured, itemHeight stays 0 and no items are jumped.
        int itemsToJump = itemHeight > 0.0 ? (int)(scrollViewer.ActualHeight / itemHeight) : 0;
        while (itemsToJump-- > 0)
        {            
            // Wrap: from the first item, or from no selection (-1), the selection goes to the last
            // item.
            if (listBox.SelectedIndex <= 0)
            {
                listBox.SelectedIndex = listBox.Items.Count - 1;
            }
            else
            {
                listBox.SelectedIndex -= 1;
            }
        }
        
        // Resets the scroll offset before ScrollIntoView brings the selected item into view.
        scrollViewer.ScrollToTop();
        if (listBox.SelectedIndex >= 0)
        {
            listBox.ScrollIntoView(listBox.Items[listBox.SelectedIndex]);
        }
    }
       
    public static void LogicalPageDown(this ListBox listBox)
    {
        var scrollViewer = (ScrollViewer)GetVisualChild<ScrollViewer>(listBox);

        double itemHeight = 0.0;
        foreach (var item in listBox.Items)
        {
            var listBoxItem = listBox.ItemContainerGenerator.ContainerFromItem(item) as FrameworkElement;
            if (listBoxItem != null && Math.Abs(listBoxItem.ActualHeight - 0.0) > 0.0)
            {
                itemHeight = listBoxItem.ActualHeight;
                break;
            }
        }
        
        int itemsToJump = itemHeight > 0.0 ? (int)(scrollViewer.ActualHeight / itemHeight) : 0;
        while (itemsToJump-- > 0)
        {
            // Wrap: from the last item the selection returns to 0; with no selection (-1) the
            // first step selects index 0.
            if (listBox.SelectedIndex >= listBox.Items.Count - 1)
            {
                listBox.SelectedIndex = 0;
            }
            else
            {
                listBox.SelectedIndex += 1;
            }
        }
        
        scrollViewer.ScrollToBottom();
        if (listBox.SelectedIndex >= 0)
        {
            listBox.ScrollIntoView(listBox.Items[listBox.SelectedIndex]);
        }
    }
    
    public static T GetVisualChild<T>(DependencyObject parent) where T : Visual
    {
        T child = default(T);

        // Depth-first search: each child is tested, then its whole subtree, before the next
        // sibling. The first match wins, and null is returned if none exists.
        int numVisuals = VisualTreeHelper.GetChildrenCount(parent);
        for (int i = 0; i < numVisuals; i++)
        {
            Visual v = (Visual)VisualTreeHelper.GetChild(parent, i);
            child = v as T;
            if (child == null)
            {
                child = GetVisualChild<T>(v);
            }

            if (child != null)
            {
                break;
            }
        }

        return child;
    }
}
