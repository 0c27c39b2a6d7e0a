using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using TeltaTro.Application;
using TeltaTro.Commands;
using TeltaTro.Types;
using TeltaTro.StyleResources;
using Syncfusion.Windows.Tools.Controls;
namespace GartaTix.Tabs
{
    /// <summary>
    /// Base class for ribbon tabs. Need while we have a ribbon tab / docked panel single instance appearance - until we
    /// construct ribbon tabs via visiblity toggles rather than creation/destruction on activation. Otherwise a reference to an
    /// instance might exist, but point to a disposed object
    /// </summary>
    public abstract class TabBase : RibbonTab, IDisposable
    {
        protected Boolean InitBinding; //can't use the property as it gets reset before the loaded event fires!
        bool _disposed;

        public abstract void Subscribe();
        public abstract void Unsubscribe();
                
        protected TabBase()
        {
            // Loaded can fire again each time the tab re-enters the visual tree, so the bindings
            // and styling in TabBase_Loaded run again on every such load.
            Loaded += TabBase_Loaded;
        }

        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
            ShowCommands(this);
        }

        /// <summary>
        /// The items that run a command of the command tables show that command's text, icons and screen tip
        /// (those the XAML gives its own keep them). They are bound to the item's Command, so a split button
        /// shows the command the main window last put on it.
        /// </summary>
        private static void ShowCommands(DependencyObject parent)
        {
            var children = LogicalTreeHelper.GetChildren(parent).OfType<DependencyObject>();
            if (parent is RibbonGallery gallery)
            {
                children = children.Concat(gallery.GalleryGroups);
            }
            foreach (var child in children.ToList())
            {
                var command = (child as System.Windows.Input.ICommandSource)?.Command ?? (child as SplitButton)?.Command;
                if (command is TeltaTroCommand)
                {
                    switch (child)
                    {
                        case RibbonButton _:
                            Bind(child, RibbonButton.LabelProperty, "Text");
                            Bind(child, RibbonButton.SmallIconProperty, "SmallIcon");
                            Bind(child, RibbonButton.LargeIconProperty, "LargeIcon");
                            break;
                        case RibbonItemsControl _:
                            Bind(child, RibbonItemsControl.LabelProperty, "Text");
                            Bind(child, RibbonItemsControl.SmallIconProperty, "SmallIcon");
                            Bind(child, RibbonItemsControl.LargeIconProperty, "LargeIcon");
                            break;
                        case RibbonCheckBox _:
                            Bind(child, RibbonCheckBox.LabelProperty, "Text");
                            break;
                        case MenuItem _:
                            Bind(child, HeaderedItemsControl.HeaderProperty, "MenuItemText");
                            SetIfUnset(child, MenuItem.IconProperty, () => CommandImage(child, "SmallIcon", 16));
                            break;
                        case RibbonGalleryItem _:
                            SetIfUnset(child, ContentControl.ContentProperty, () => new StackPanel
                            {
                                Children = { CommandImage(child, "LargeIcon", 32), CommandText(child) }
                            });
                            break;
                    }
                    Bind(child, FrameworkElement.ToolTipProperty, "ToolTip");
                }
                ShowCommands(child);
            }
        }

        /// <summary>Binds the item's property to that property of its command, unless the item sets it itself.</summary>
        private static void Bind(DependencyObject item, DependencyProperty property, string commandProperty)
        {
            if (item.ReadLocalValue(property) == DependencyProperty.UnsetValue)
            {
                BindingOperations.SetBinding(item, property, new Binding("Command." + commandProperty) { RelativeSource = RelativeSource.Self });
            }
        }

        /// <summary>Gives the item's property that value, unless the item sets it itself.</summary>
        private static void SetIfUnset(DependencyObject item, DependencyProperty property, Func<object> value)
        {
            if (item.ReadLocalValue(property) == DependencyProperty.UnsetValue)
            {
                item.SetValue(property, value());
            }
        }

        /// <summary>An image of the item's command's icon.</summary>
        private static Image CommandImage(DependencyObject item, string icon, double size)
        {
            var image = new Image { Width = size, Height = size };
            image.SetBinding(Image.SourceProperty, new Binding("Command." + icon) { Source = item });
            return image;
        }

        /// <summary>A text of the item's command's text.</summary>
        private static TextBlock CommandText(DependencyObject item)
        {
            var text = new TextBlock { TextWrapping = TextWrapping.Wrap, TextAlignment = TextAlignment.Center };
            text.SetBinding(TextBlock.TextProperty, new Binding("Command.Text") { Source = item });
            return text;
        }

        /// <summary>
        /// For any tab ensure Ribbon Tab page buttons are styled correctly
        /// </summary>
        private void TabBase_Loaded(object sender, RoutedEventArgs e)
        {
            if (InitBinding)
            {
                this.CommandBindings.AddRange(TeltaTroApplication.Instance.InitializeCommandBindings());
            }
            this.UpdateRibbonTabStyle(ControlStyleRef._ribbonTabButtonStyle);
        }

        /// <summary>
        /// Ribbon controls can become disabled if dropped on to quick access toolbar when disabled and then reset not to be enabled
        /// This event handler does not let the events be disabled before re-enabling
        /// It also ensure ribbon controls layout correctly when docking and undocking
        /// </summary>
        protected void OnIsEnabledChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Only split buttons are forced back on; any other sender keeps the state it was
            // given.
            if (sender is SplitButton sbutton)
            {
                if (!sbutton.IsEnabled)
                {
                    // Setting IsEnabled here raises this handler again with the value true, which
                    // the check above ignores, so it does not loop.
                    sbutton.IsEnabled = true;
                }
            }
        }

        #region iDisposable

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this); // Ask GC to not bother calling the destructor 
            // destructor would have been called by the GC to clean up managed objects when class gets out of scope.
            // Since dispose has already cleaned up managed objects, save the extra work
        }

        protected virtual void Dispose(bool disposing)
        {
            // A repeated Dispose returns here, so Unsubscribe runs at most once.
            if (_disposed)
                return;

            // Unsubscribe runs and _disposed is set only on the disposing path.
            if (disposing) // true from Dispose(), false from finalizer
            {
                Unsubscribe();
                _disposed = true;
            }
        }

        #endregion
    }
}
