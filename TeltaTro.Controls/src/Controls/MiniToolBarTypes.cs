using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Syncfusion.Windows.Tools.Controls;
using TeltaTro.Commands;

namespace TeltaTro.Controls
{
    /// <summary>
    /// Which mini toolbar a customization is for.
    /// </summary>
    public enum MiniToolBarCustomizationType
    {
        Mapper,
        Layout
    }

    /// <summary>
    /// A named customization of a mini toolbar and the file holding its item states.
    /// </summary>
    [Serializable]
    public class MiniToolBarCustomizationState
    {
        public string CustomizationName { get; set; }

        public string FileName { get; set; }

        /// <summary>
        /// A new, unique file name for the item states of a customization of <paramref name="customizationType"/>.
        /// </summary>
        public static string GenerateFileName(MiniToolBarCustomizationType customizationType)
        {
            return $"MiniToolBar.{customizationType}ItemStates.{Guid.NewGuid():N}.xml";
        }
    }

    /// <summary>
    /// The named customizations of a mini toolbar.
    /// </summary>
    [Serializable]
    public class MiniToolBarCustomizationStates : List<MiniToolBarCustomizationState>
    {
        /// <summary>The index of the customization named <paramref name="customizationName"/>, or -1.</summary>
        public int IndexOfItem(string customizationName)
        {
            return FindIndex(s => s.CustomizationName == customizationName);
        }
    }

    /// <summary>
    /// Tells which customization is applied and which are available after a change.
    /// </summary>
    public class CustomizationUpdatedEventArgs : EventArgs
    {
        public CustomizationUpdatedEventArgs(MiniToolBarCustomizationType customizationType, string appliedCustomization, List<string> availableCustomizations)
        {
            CustomizationType = customizationType;
            AppliedCustomization = appliedCustomization;
            AvailableCustomizations = availableCustomizations;
        }

        public MiniToolBarCustomizationType CustomizationType { get; }

        public string AppliedCustomization { get; }

        public List<string> AvailableCustomizations { get; }
    }

    /// <summary>
    /// A mini toolbar whose controls can be listed and rearranged.
    /// </summary>
    public interface ICustomizableMiniToolBar
    {
        /// <summary>The controls of the toolbar, row after row.</summary>
        List<MiniToolBarItem> GetAllControls();

        /// <summary>The toolbar's own controls that are no ribbon command (pickers, boxes), offered as their own group.</summary>
        List<MiniToolBarItem> GetCoreControls();
    }

    /// <summary>
    /// The map window's mini toolbar layout: two rows of controls.
    /// </summary>
    public class MapperMiniToolbarLayout : StackPanel, ICustomizableMiniToolBar
    {
        public MapperMiniToolbarLayout()
        {
            Row1 = new WrapPanel { Name = "MapperToolBarRow1" };
            Row2 = new WrapPanel { Name = "MapperToolBarRow2" };
            Children.Add(Row1);
            Children.Add(Row2);
        }

        public WrapPanel Row1 { get; }

        public WrapPanel Row2 { get; }

        /// <summary>The built-in controls of each row (those no add-in put there).</summary>
        public List<List<MiniToolBarItem>> GetDefaultControls()
        {
            var rows = new List<List<MiniToolBarItem>>();
            foreach (var row in new[] { Row1, Row2 })
            {
                var items = new List<MiniToolBarItem>();
                foreach (UIElement child in row.Children)
                {
                    var item = new MiniToolBarItem(child);
                    if (!item.IsAddedByAddIn)
                    {
                        items.Add(item);
                    }
                }
                rows.Add(items);
            }
            return rows;
        }

        public List<MiniToolBarItem> GetCoreControls()
        {
            var items = new List<MiniToolBarItem>();
            foreach (var row in new[] { Row1, Row2 })
            {
                foreach (UIElement child in row.Children)
                {
                    if (!(child is ICommandSource source && source.Command is TeltaTroCommand))
                    {
                        var item = new MiniToolBarItem(child);
                        if (!item.IsAddedByAddIn && !string.IsNullOrEmpty(item.Name))
                        {
                            items.Add(item);
                        }
                    }
                }
            }
            return items;
        }

        public List<MiniToolBarItem> GetAllControls()
        {
            var items = new List<MiniToolBarItem>();
            foreach (var row in new[] { Row1, Row2 })
            {
                foreach (UIElement child in row.Children)
                {
                    items.Add(new MiniToolBarItem(child));
                }
            }
            return items;
        }
    }

    /// <summary>
    /// The layout window's mini toolbar layout: an inner panel holding the two rows
    /// (LayoutToolBarRow1, LayoutToolBarRow2), the shape LayoutMiniToolbarViewModel reads.
    /// </summary>
    public class LayoutMiniToolbarLayout : StackPanel, ICustomizableMiniToolBar
    {
        public LayoutMiniToolbarLayout()
        {
            Row1 = new StackPanel { Name = "LayoutToolBarRow1", Orientation = Orientation.Horizontal };
            Row2 = new StackPanel { Name = "LayoutToolBarRow2", Orientation = Orientation.Horizontal };
            var inner = new StackPanel();
            inner.Children.Add(Row1);
            inner.Children.Add(Row2);
            Children.Add(inner);
        }

        public StackPanel Row1 { get; }

        public StackPanel Row2 { get; }

        public List<MiniToolBarItem> GetAllControls()
        {
            var items = new List<MiniToolBarItem>();
            foreach (var row in new[] { Row1, Row2 })
            {
                foreach (UIElement child in row.Children)
                {
                    if (!(child is RibbonSeparator))
                    {
                        items.Add(new MiniToolBarItem(child));
                    }
                }
            }
            return items;
        }

        /// <summary>The named controls that are no ribbon command (pickers, boxes).</summary>
        public List<MiniToolBarItem> GetCoreControls()
        {
            var items = new List<MiniToolBarItem>();
            foreach (var item in GetAllControls())
            {
                if (!(item.SourceElement is ICommandSource source && source.Command is TeltaTroCommand) && !string.IsNullOrEmpty(item.Name))
                {
                    items.Add(item);
                }
            }
            return items;
        }
    }

    /// <summary>
    /// A control of a mini toolbar as the customization screen shows it: name, label, category and icon.
    /// </summary>
    public class MiniToolBarItem : INotifyPropertyChanged
    {
        private string _label;
        private ImageSource _smallIcon;

        public MiniToolBarItem()
        {
        }

        /// <summary>
        /// Takes name, label, category and icon from the control and its command.
        /// </summary>
        public MiniToolBarItem(UIElement element)
        {
            SourceElement = element;
            if (element is FrameworkElement fe)
            {
                Name = fe.Name;
                if (fe.ToolTip is ScreenTip tip && tip.Description != null)
                {
                    Label = tip.Description;
                }
                else if (fe.ToolTip is string text)
                {
                    Label = text;
                }
            }

            if (element is RibbonButton ribbonButton)
            {
                if (!string.IsNullOrEmpty(ribbonButton.Label))
                {
                    Label = ribbonButton.Label;
                }
                SmallIcon = ribbonButton.SmallIcon;
            }
            else if (element is RibbonItemsControl itemsControl)
            {
                if (!string.IsNullOrEmpty(itemsControl.Label))
                {
                    Label = itemsControl.Label;
                }
                SmallIcon = itemsControl.SmallIcon;
            }

            if (element is ICommandSource source && source.Command is TeltaTroCommand command)
            {
                if (string.IsNullOrEmpty(Name))
                {
                    Name = command.Name;
                }
                if (string.IsNullOrEmpty(Label))
                {
                    Label = command.Text;
                }
                Category = command.Category;
            }

            if (string.IsNullOrEmpty(Label))
            {
                Label = Name;
            }
            IconPath = SmallIcon?.ToString() ?? string.Empty;
        }

        /// <summary>
        /// Rebuilds an item from its saved state.
        /// </summary>
        public MiniToolBarItem(MiniToolBarItemState state)
        {
            Name = state.Name;
            Category = state.Category;
            Label = state.Label;
            IconPath = state.IconPath;
            if (!string.IsNullOrEmpty(state.IconPath))
            {
                try
                {
                    SmallIcon = new BitmapImage(new Uri(state.IconPath, UriKind.RelativeOrAbsolute));
                }
                catch (Exception)
                {
                    SmallIcon = null;
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>The control this item stands for, when made from one.</summary>
        public UIElement SourceElement { get; }

        public string Name { get; set; } = string.Empty;

        public string Category { get; set; }

        public string Label
        {
            get => _label;
            set
            {
                _label = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Label)));
            }
        }

        public ImageSource SmallIcon
        {
            get => _smallIcon;
            set
            {
                _smallIcon = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(SmallIcon)));
            }
        }

        public string IconPath { get; set; }

        /// <summary>True when an add-in put the control on the toolbar.</summary>
        public bool IsAddedByAddIn { get; set; }

        public override string ToString()
        {
            return Label ?? Name;
        }
    }
}
