using System;
using System.Collections;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using Syncfusion.Windows.Tools;
using Syncfusion.Windows.Tools.Controls;
using TeltaTro.Application;
using TeltaTro.Types;

namespace GartaTix
{
    /// <summary>
    /// Joins the object model's ribbon records (IGartaTixHost.HostRibbon) to the shell's ribbon elements. A tab the
    /// shell shows is a record whose groups are its bars, each with its controls (the File Open gallery's menu groups
    /// among them). A tab, group or control an add-in adds to one of these records is made as an element in the same
    /// place and goes with the record when it is removed; the element takes the record's caption, icons, size,
    /// command, tooltip and key tip when it is made, when it loads and when the record changes.
    /// </summary>
    internal static class HostRibbonElements
    {
        /// <summary>The record of a tab the shell shows: its bars are its groups, their elements its controls.</summary>
        public static TeltaTroRibbonTab Tab(RibbonTab tab)
        {
            var record = new TeltaTroRibbonTab(tab.Name, tab.Caption ?? tab.Name) { ActualControl = tab };
            foreach (var bar in tab.Items.OfType<RibbonBar>())
            {
                var group = new TeltaTroControlGroup(bar) { Caption = bar.Header as string };
                foreach (var element in bar.Items.OfType<FrameworkElement>())
                {
                    ((TeltaTroControls)group.Controls).Add(MapMiniToolBar.Wrap(element));
                }
                ((TeltaTroRibbonControlGroups)record.Groups).Add(group);
            }
            Join(record);
            return record;
        }

        /// <summary>Tabs added to or removed from the ribbon's records are added to or removed from its items.</summary>
        public static void Join(TeltaTroRibbonTabs tabs, IList items)
        {
            tabs.Inserted += (index, tab) => Insert(items, index, tab);
            tabs.Removed += tab => items.Remove((tab as TeltaTroControl)?.ActualControl);
        }

        /// <summary>Keeps the record's child records and its element's children in step, down the tree.</summary>
        private static void Join(ITeltaTroControl record)
        {
            var element = (record as TeltaTroControl)?.ActualControl;
            if (record is TeltaTroRibbonTab tab && element is RibbonTab ribbonTab)
            {
                var groups = (TeltaTroRibbonControlGroups)tab.Groups;
                groups.Inserted += (index, group) => Insert(ribbonTab.Items, index, group);
                groups.Removed += group => ribbonTab.Items.Remove((group as TeltaTroControl)?.ActualControl);
                foreach (var group in groups)
                {
                    Join(group);
                }
            }
            else if (record is TeltaTroGalleryControl gallery && element is RibbonGallery ribbonGallery)
            {
                ((TeltaTroGalleryGroups)gallery.Groups).Inserted += (index, group) => Insert(ribbonGallery.GalleryGroups, index, group);
            }
            else if (record is TeltaTroControlGroup group)
            {
                var items = element is Panel panel ? panel.Children : (IList)(element as ItemsControl)?.Items;
                if (items == null)
                {
                    return;
                }
                var controls = (TeltaTroControls)group.Controls;
                controls.Inserted += (index, control) => Insert(items, index, control);
                controls.Removed += control => items.Remove((control as TeltaTroControl)?.ActualControl);
                foreach (var control in controls)
                {
                    Join(control);
                }
            }
        }

        /// <summary>Makes the element of a record an add-in added and puts it at the record's place.</summary>
        private static void Insert(IList items, int index, ITeltaTroControl record)
        {
            items.Insert(Math.Min(index, items.Count), Make((TeltaTroControl)record));
            Join(record);
        }

        private static FrameworkElement Make(TeltaTroControl record)
        {
            FrameworkElement element;
            switch (record)
            {
                case TeltaTroRibbonTab _: element = new RibbonTab(); break;
                case TeltaTroSplitButton _: element = new SplitButton(); break;
                case TeltaTroDropDownMenuGroup _: element = new DropDownButton(); break;
                case TeltaTroGalleryControl _: element = new RibbonGallery(); break;
                case TeltaTroGalleryGroup _: element = new RibbonGalleryGroup(); break;
                case TeltaTroStackPanel _: element = new StackPanel(); break;
                case TeltaTroControlGroup _: element = new RibbonBar(); break;
                case TeltaTroCustomControl _: element = new ContentControl(); break;
                case TeltaTroRibbonButton _: element = new RibbonButton(); break;
                default: element = new RibbonSeparator(); break;
            }
            element.Name = TeltaTroExtensibilityImpl.GetControlValidName(record.Name);
            record.ActualControl = element;
            Apply(record, element);
            element.Loaded += (s, e) => Apply(record, element);
            record.PropertyChanged += (s, e) => Apply(record, element);
            return element;
        }

        /// <summary>Gives the element what the add-in set on its record.</summary>
        private static void Apply(TeltaTroControl record, FrameworkElement element)
        {
            var image = record as IImageControl;
            var command = record as ICommandControl;
            switch (element)
            {
                case RibbonTab tab:
                    tab.Caption = record.Caption;
                    break;
                case RibbonBar bar:
                    bar.Header = record.Caption;
                    break;
                case RibbonButton button:
                    button.Label = record.Caption;
                    button.SizeForm = image.IsLarge ? SizeForm.Large : SizeForm.Small;
                    button.LargeIcon = Icon(image.LargeIcon);
                    button.SmallIcon = Icon(image.SmallIcon);
                    button.Command = CommandAdapters.ContractToViewAdapter(command.Command);
                    button.CommandParameter = command.CommandParameter;
                    break;
                case RibbonItemsControl items:
                    items.Label = record.Caption;
                    items.Size = image.IsLarge ? SizeMode.Large : SizeMode.Normal;
                    items.LargeIcon = Icon(image.LargeIcon);
                    items.SmallIcon = Icon(image.SmallIcon);
                    if (items is SplitButton split)
                    {
                        split.Command = CommandAdapters.ContractToViewAdapter(command.Command);
                        split.CommandParameter = command.CommandParameter;
                    }
                    break;
                case ContentControl content when record is TeltaTroCustomControl custom:
                    if (content.Content == null)
                    {
                        content.Content = custom.Content?.ToView();
                    }
                    break;
            }
            Ribbon.SetKeyTip(element, record.KeyTip);
            element.ToolTip = record.ToolTip;
            element.Width = record.Width;
            element.Height = record.Height;
            element.HorizontalAlignment = record.HorizontalAlignment;
            element.VerticalAlignment = record.VerticalAlignment;
            element.IsEnabled = record.Enabled;
            element.Visibility = record.Visibility;
        }

        private static BitmapImage Icon(Uri uri) => uri == null ? null : new BitmapImage(uri);
    }
}
