// Stand-in for the Syncfusion WPF suite (commercial, not served): the ribbon (ribbon window, ribbon, tabs, bars,
// buttons, drop-down and split buttons, galleries, combo boxes, backstage, quick access toolbar and its
// customization dialog), written from the project's callers on standard WPF controls.
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;
using Syncfusion.Windows.Tools;

namespace Syncfusion.Windows.Tools.Controls
{
    public enum RibbonState
    {
        Normal,
        Minimized,
        Hide,
    }

    public enum TabPosition
    {
        Left,
        Right,
    }

    /// <summary>The size of a drop-down or split button.</summary>
    public enum SizeMode
    {
        Small,
        Normal,
        Large,
        ExtraLarge,
    }

    internal static class RibbonTemplates
    {
        internal static ItemsPanelTemplate HorizontalPanel()
        {
            var panel = new FrameworkElementFactory(typeof(StackPanel));
            panel.SetValue(StackPanel.OrientationProperty, Orientation.Horizontal);
            return new ItemsPanelTemplate(panel);
        }

        internal static ItemsPanelTemplate WrapPanel()
        {
            return new ItemsPanelTemplate(new FrameworkElementFactory(typeof(WrapPanel)));
        }
    }

    /// <summary>A window with a title strip (TitleBar) above its content; the strip holds the buttons panel "stack".</summary>
    public partial class RibbonWindow : Window
    {
        public static readonly DependencyProperty TitleBarProperty = DependencyProperty.Register(
            nameof(TitleBar), typeof(FrameworkElement), typeof(RibbonWindow), new PropertyMetadata(null));

        static RibbonWindow()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(RibbonWindow), new FrameworkPropertyMetadata(typeof(RibbonWindow)));
        }

        public RibbonWindow()
        {
            var icon = new Image { Name = "Part_SysIcon", Width = 16, Height = 16, Margin = new Thickness(4, 0, 4, 0) };
            icon.SetBinding(Image.SourceProperty, new System.Windows.Data.Binding(nameof(Icon)) { Source = this });
            var title = new TextBlock { VerticalAlignment = VerticalAlignment.Center, Margin = new Thickness(4, 0, 4, 0) };
            title.SetBinding(TextBlock.TextProperty, new System.Windows.Data.Binding(nameof(Title)) { Source = this });
            var stack = new StackPanel { Name = "stack", Orientation = Orientation.Horizontal };
            stack.Children.Add(new WindowTitleBarButton { Name = "HelpButton", Content = "?", Width = 24 });
            var bar = new DockPanel { LastChildFill = true };
            DockPanel.SetDock(icon, Dock.Left);
            DockPanel.SetDock(stack, Dock.Right);
            bar.Children.Add(icon);
            bar.Children.Add(stack);
            bar.Children.Add(title);
            TitleBar = bar;
        }

        /// <summary>The title strip: system icon, title and the "stack" panel of title bar buttons.</summary>
        public FrameworkElement TitleBar
        {
            get { return (FrameworkElement)GetValue(TitleBarProperty); }
            set { SetValue(TitleBarProperty, value); }
        }
    }

    /// <summary>A button of the ribbon window's title strip.</summary>
    public partial class WindowTitleBarButton : Button
    {
    }

    /// <summary>The ribbon: a tab control of RibbonTabs with a backstage button and a quick access toolbar.</summary>
    public partial class Ribbon : TabControl
    {
        public static readonly DependencyProperty KeyTipProperty = DependencyProperty.RegisterAttached(
            "KeyTip", typeof(string), typeof(Ribbon), new PropertyMetadata(null));

        public static readonly DependencyProperty BackStageButtonProperty = DependencyProperty.Register(
            nameof(BackStageButton), typeof(BackStageButton), typeof(Ribbon), new PropertyMetadata(null, OnBackStageButtonChanged));

        public static readonly DependencyProperty BackStageProperty = DependencyProperty.Register(
            nameof(BackStage), typeof(Backstage), typeof(Ribbon), new PropertyMetadata(null));

        public static readonly DependencyProperty QuickAccessToolBarProperty = DependencyProperty.Register(
            nameof(QuickAccessToolBar), typeof(QuickAccessToolBar), typeof(Ribbon), new PropertyMetadata(null, OnQuickAccessToolBarChanged));

        public static readonly DependencyProperty RibbonStateProperty = DependencyProperty.Register(
            nameof(RibbonState), typeof(RibbonState), typeof(Ribbon), new PropertyMetadata(RibbonState.Normal, OnRibbonStateChanged));

        public static readonly DependencyProperty AllowKeyTipProperty = DependencyProperty.Register(
            nameof(AllowKeyTip), typeof(bool), typeof(Ribbon), new PropertyMetadata(true));

        private readonly Popup _backStagePopup = new Popup { Placement = PlacementMode.Relative, StaysOpen = true };

        static Ribbon()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(Ribbon), new FrameworkPropertyMetadata(typeof(Ribbon)));
        }

        public Ribbon()
        {
            _backStagePopup.PlacementTarget = this;
            OptionTabs = new ObservableCollection<OptionTab>();
            ContextTabGroups = new ObservableCollection<ContextTabGroup>();
            ContextTabGroups.CollectionChanged += ContextTabGroups_CollectionChanged;
            BackStageButton = new BackStageButton { parentRibbon = this };
            QuickAccessToolBar = new QuickAccessToolBar();
        }

        public event EventHandler BackStageOpened;

        public event EventHandler BackStageClosed;

        public event EventHandler QATCustomizeDialogOpening;

        public event EventHandler QATCustomizeDialogClosed;

        public BackStageButton BackStageButton
        {
            get { return (BackStageButton)GetValue(BackStageButtonProperty); }
            set { SetValue(BackStageButtonProperty, value); }
        }

        public Backstage BackStage
        {
            get { return (Backstage)GetValue(BackStageProperty); }
            set { SetValue(BackStageProperty, value); }
        }

        public QuickAccessToolBar QuickAccessToolBar
        {
            get { return (QuickAccessToolBar)GetValue(QuickAccessToolBarProperty); }
            set { SetValue(QuickAccessToolBarProperty, value); }
        }

        public RibbonState RibbonState
        {
            get { return (RibbonState)GetValue(RibbonStateProperty); }
            set { SetValue(RibbonStateProperty, value); }
        }

        /// <summary>Whether key tips may show. This stand-in stores the key tips but shows no overlay.</summary>
        public bool AllowKeyTip
        {
            get { return (bool)GetValue(AllowKeyTipProperty); }
            set { SetValue(AllowKeyTipProperty, value); }
        }

        /// <summary>The extra tabs of the customization dialog.</summary>
        public ObservableCollection<OptionTab> OptionTabs { get; set; }

        /// <summary>The contextual tab groups; their tabs show in the ribbon while the group is visible.</summary>
        public ObservableCollection<ContextTabGroup> ContextTabGroups { get; }

        /// <summary>The customization dialog while it is open (or the last one opened).</summary>
        public QATCustomizationDialog QATCustomizationDialog { get; private set; }

        public static string GetKeyTip(DependencyObject element) => (string)element.GetValue(KeyTipProperty);

        public static void SetKeyTip(DependencyObject element, string value) => element.SetValue(KeyTipProperty, value);

        /// <summary>Hides the key tips shown; no key tip overlay is shown by this stand-in, so there is nothing to hide.</summary>
        public void HideKeyTip()
        {
        }

        /// <summary>Shows the backstage over the window.</summary>
        public void ShowBackStage()
        {
            if (BackStage == null || _backStagePopup.IsOpen)
            {
                return;
            }

            var back = new Button { Content = "\u2190", Width = 32, HorizontalAlignment = HorizontalAlignment.Left, Margin = new Thickness(4) };
            back.Click += (s, e) => CloseBackStage();
            var panel = new DockPanel { Background = SystemColors.WindowBrush };
            DockPanel.SetDock(back, Dock.Top);
            panel.Children.Add(back);
            panel.Children.Add(BackStage);
            panel.PreviewKeyDown += (s, e) =>
            {
                if (e.Key == Key.Escape)
                {
                    CloseBackStage();
                    e.Handled = true;
                }
            };
            var window = Window.GetWindow(this);
            if (window != null && window.Content is FrameworkElement root)
            {
                panel.Width = root.ActualWidth;
                panel.Height = root.ActualHeight;
                _backStagePopup.PlacementTarget = root;
            }

            _backStagePopup.Child = panel;
            _backStagePopup.IsOpen = true;
            BackStageOpened?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Closes the backstage.</summary>
        public void CloseBackStage()
        {
            if (!_backStagePopup.IsOpen)
            {
                return;
            }

            _backStagePopup.IsOpen = false;
            if (_backStagePopup.Child is Panel panel)
            {
                panel.Children.Clear();
            }

            _backStagePopup.Child = null;
            BackStageClosed?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Opens the customization dialog (ribbon, quick access toolbar and the option tabs).</summary>
        public bool? ShowQATCustomizationDialog()
        {
            var dialog = new QATCustomizationDialog(this) { Owner = Window.GetWindow(this) };
            QATCustomizationDialog = dialog;
            QATCustomizeDialogOpening?.Invoke(this, EventArgs.Empty);
            dialog.Closed += (s, e) => QATCustomizeDialogClosed?.Invoke(dialog, EventArgs.Empty);
            return dialog.ShowDialog();
        }

        protected override void OnContextMenuOpening(ContextMenuEventArgs e)
        {
            base.OnContextMenuOpening(e);
            if (e.Handled || !(e.OriginalSource is DependencyObject source))
            {
                return;
            }

            // Ribbon items without a menu of their own get "add to quick access toolbar" and "customize".
            var item = FindAncestor<FrameworkElement>(source, fe => fe is RibbonButton || fe is RibbonItemsControl || fe is RibbonComboBox || fe is RibbonCheckBox);
            if (item == null || item.ContextMenu != null || QuickAccessToolBar == null || FindAncestor<QuickAccessToolBar>(source, q => true) != null)
            {
                return;
            }

            var menu = new ContextMenu { PlacementTarget = item };
            var add = new MenuItem { Header = "Add to Quick Access Toolbar", IsEnabled = !QuickAccessToolBar.Contains(item) };
            add.Click += (s, a) => QuickAccessToolBar.AddItem(item);
            var customize = new MenuItem { Header = "Customize Quick Access Toolbar..." };
            customize.Click += (s, a) => ShowQATCustomizationDialog();
            menu.Items.Add(add);
            menu.Items.Add(customize);
            menu.IsOpen = true;
            e.Handled = true;
        }

        internal static T FindAncestor<T>(DependencyObject start, Func<T, bool> match)
            where T : DependencyObject
        {
            for (var d = start; d != null; d = d is Visual || d is System.Windows.Media.Media3D.Visual3D ? VisualTreeHelper.GetParent(d) ?? LogicalTreeHelper.GetParent(d) : LogicalTreeHelper.GetParent(d))
            {
                if (d is T t && match(t))
                {
                    return t;
                }
            }

            return null;
        }

        private static void OnBackStageButtonChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (e.NewValue is BackStageButton button && button.parentRibbon == null)
            {
                button.parentRibbon = (Ribbon)d;
            }
        }

        private static void OnQuickAccessToolBarChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (e.NewValue is QuickAccessToolBar toolBar)
            {
                toolBar.ParentRibbon = (Ribbon)d;
            }
        }

        private static void OnRibbonStateChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var ribbon = (Ribbon)d;
            var state = (RibbonState)e.NewValue;
            ribbon.Visibility = state == RibbonState.Hide ? Visibility.Collapsed : Visibility.Visible;
            if (ribbon.GetTemplateChild("PART_SelectedContentHost") is UIElement content)
            {
                content.Visibility = state == RibbonState.Minimized ? Visibility.Collapsed : Visibility.Visible;
            }
        }

        private void ContextTabGroups_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (ContextTabGroup group in e.NewItems)
                {
                    group.Owner = this;
                    group.UpdateTabs();
                }
            }

            if (e.OldItems != null)
            {
                foreach (ContextTabGroup group in e.OldItems)
                {
                    foreach (var tab in group.Items)
                    {
                        Items.Remove(tab);
                    }

                    group.Owner = null;
                }
            }
        }
    }

    /// <summary>The ribbon's button that opens the backstage.</summary>
    public partial class BackStageButton : Button
    {
        /// <summary>The ribbon whose backstage this button opens.</summary>
        public Ribbon parentRibbon;

        public BackStageButton()
        {
            Content = "File";
            Padding = new Thickness(10, 2, 10, 2);
        }

        protected override void OnClick()
        {
            base.OnClick();
            parentRibbon?.ShowBackStage();
        }
    }

    /// <summary>The backstage: a tab control whose tabs are on the left.</summary>
    public partial class Backstage : TabControl
    {
        public Backstage()
        {
            TabStripPlacement = Dock.Left;
        }
    }

    /// <summary>A page of the backstage.</summary>
    public partial class BackstageTabItem : TabItem
    {
    }

    /// <summary>A command button of the backstage's left strip.</summary>
    public partial class BackstageCommandButton : Button
    {
    }

    /// <summary>A tab of the ribbon: a row of RibbonBars. IsChecked is the tab's selection.</summary>
    [ContentProperty("Items")]
    public partial class RibbonTab : TabItem
    {
        private readonly ItemsControl _bars = new ItemsControl { ItemsPanel = RibbonTemplates.HorizontalPanel() };

        public RibbonTab()
        {
            Content = _bars;
        }

        /// <summary>The bars of this tab.</summary>
        public ItemCollection Items => _bars.Items;

        public bool IsChecked
        {
            get { return IsSelected; }
            set { IsSelected = value; }
        }

        public string Caption
        {
            get { return Header as string; }
            set { Header = value; }
        }

        public string KeyTip
        {
            get { return Ribbon.GetKeyTip(this); }
            set { Ribbon.SetKeyTip(this, value); }
        }
    }

    /// <summary>A group of contextual tabs, shown while IsGroupVisible is true.</summary>
    [ContentProperty("Items")]
    public partial class ContextTabGroup : FrameworkElement
    {
        public static readonly DependencyProperty IsGroupVisibleProperty = DependencyProperty.Register(
            nameof(IsGroupVisible), typeof(bool), typeof(ContextTabGroup), new PropertyMetadata(false, (d, e) => ((ContextTabGroup)d).UpdateTabs()));

        public ContextTabGroup()
        {
            Items = new ObservableCollection<RibbonTab>();
            Items.CollectionChanged += (s, e) => UpdateTabs();
        }

        public string Label { get; set; }

        public Brush BackColor { get; set; }

        public ObservableCollection<RibbonTab> Items { get; }

        public bool IsGroupVisible
        {
            get { return (bool)GetValue(IsGroupVisibleProperty); }
            set { SetValue(IsGroupVisibleProperty, value); }
        }

        internal Ribbon Owner { get; set; }

        internal void UpdateTabs()
        {
            foreach (var tab in Items)
            {
                tab.Visibility = IsGroupVisible ? Visibility.Visible : Visibility.Collapsed;
                if (Owner != null && !Owner.Items.Contains(tab))
                {
                    Owner.Items.Add(tab);
                }

                if (!IsGroupVisible && tab.IsSelected && Owner != null)
                {
                    Owner.SelectedIndex = 0;
                }
            }
        }
    }

    /// <summary>A labelled group of a ribbon tab, with an optional launcher button.</summary>
    public partial class RibbonBar : HeaderedItemsControl
    {
        public static readonly DependencyProperty IsLauncherButtonVisibleProperty = DependencyProperty.Register(
            nameof(IsLauncherButtonVisible), typeof(bool), typeof(RibbonBar), new PropertyMetadata(false));

        public static readonly DependencyProperty ShowLauncherButtonProperty = DependencyProperty.Register(
            nameof(ShowLauncherButton), typeof(bool), typeof(RibbonBar), new PropertyMetadata(true));

        static RibbonBar()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(RibbonBar), new FrameworkPropertyMetadata(typeof(RibbonBar)));
        }

        public RibbonBar()
        {
            GroupLayoutDefinitions = new ObservableCollection<GroupLayoutDefinition>();
            ItemsPanel = RibbonTemplates.HorizontalPanel();
        }

        public event RoutedEventHandler LauncherClick;

        public bool IsLauncherButtonVisible
        {
            get { return (bool)GetValue(IsLauncherButtonVisibleProperty); }
            set { SetValue(IsLauncherButtonVisibleProperty, value); }
        }

        public bool ShowLauncherButton
        {
            get { return (bool)GetValue(ShowLauncherButtonProperty); }
            set { SetValue(ShowLauncherButtonProperty, value); }
        }

        /// <summary>The layouts the bar's items may take; kept for the callers, the stand-in lays items out in a row.</summary>
        public ObservableCollection<GroupLayoutDefinition> GroupLayoutDefinitions { get; }

        public string KeyTip
        {
            get { return Ribbon.GetKeyTip(this); }
            set { Ribbon.SetKeyTip(this, value); }
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            if (GetTemplateChild("PART_Launcher") is Button launcher)
            {
                launcher.Click += (s, e) => LauncherClick?.Invoke(this, new RoutedEventArgs(ButtonBase.ClickEvent, this));
            }
        }
    }

    /// <summary>A layout of a ribbon bar's items.</summary>
    public partial class GroupLayoutDefinition : DependencyObject
    {
    }

    /// <summary>A ribbon button: icon and label, optionally a toggle (IsToggle, IsChecked, GroupName) or a drop-down
    /// whose Content shows in a popup.</summary>
    public partial class RibbonButton : Button
    {
        public static readonly DependencyProperty LabelProperty = DependencyProperty.Register(
            nameof(Label), typeof(string), typeof(RibbonButton), new PropertyMetadata(null));

        public static readonly DependencyProperty SmallIconProperty = DependencyProperty.Register(
            nameof(SmallIcon), typeof(ImageSource), typeof(RibbonButton), new PropertyMetadata(null));

        public static readonly DependencyProperty LargeIconProperty = DependencyProperty.Register(
            nameof(LargeIcon), typeof(ImageSource), typeof(RibbonButton), new PropertyMetadata(null));

        public static readonly DependencyProperty SizeFormProperty = DependencyProperty.Register(
            nameof(SizeForm), typeof(SizeForm), typeof(RibbonButton), new PropertyMetadata(SizeForm.Small));

        public static readonly DependencyProperty SizeDefinitionProperty = DependencyProperty.Register(
            nameof(SizeDefinition), typeof(string), typeof(RibbonButton), new PropertyMetadata(null, OnSizeDefinitionChanged));

        public static readonly DependencyProperty IsSmallImageVisibleProperty = DependencyProperty.Register(
            nameof(IsSmallImageVisible), typeof(bool), typeof(RibbonButton), new PropertyMetadata(true));

        public static readonly DependencyProperty LargeImageHeightWidthProperty = DependencyProperty.Register(
            nameof(LargeImageHeightWidth), typeof(double), typeof(RibbonButton), new PropertyMetadata(32d));

        public static readonly DependencyProperty IsToggleProperty = DependencyProperty.Register(
            nameof(IsToggle), typeof(bool), typeof(RibbonButton), new PropertyMetadata(false));

        public static readonly DependencyProperty IsCheckedProperty = DependencyProperty.Register(
            nameof(IsChecked), typeof(bool), typeof(RibbonButton),
            new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnIsCheckedChanged));

        public static readonly DependencyProperty IsSelectedProperty = DependencyProperty.Register(
            nameof(IsSelected), typeof(bool), typeof(RibbonButton),
            new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnIsSelectedChanged));

        public static readonly DependencyProperty IsDropDownOpenProperty = DependencyProperty.Register(
            nameof(IsDropDownOpen), typeof(bool), typeof(RibbonButton), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public static readonly DependencyProperty GroupNameProperty = DependencyProperty.Register(
            nameof(GroupName), typeof(string), typeof(RibbonButton), new PropertyMetadata(null));

        static RibbonButton()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(RibbonButton), new FrameworkPropertyMetadata(typeof(RibbonButton)));
        }

        public RibbonButton()
        {
        }

        public event PropertyChangedCallback IsSelectedChanged;

        public string Label
        {
            get { return (string)GetValue(LabelProperty); }
            set { SetValue(LabelProperty, value); }
        }

        public ImageSource SmallIcon
        {
            get { return (ImageSource)GetValue(SmallIconProperty); }
            set { SetValue(SmallIconProperty, value); }
        }

        public ImageSource LargeIcon
        {
            get { return (ImageSource)GetValue(LargeIconProperty); }
            set { SetValue(LargeIconProperty, value); }
        }

        public SizeForm SizeForm
        {
            get { return (SizeForm)GetValue(SizeFormProperty); }
            set { SetValue(SizeFormProperty, value); }
        }

        /// <summary>The sizes the button may take, largest first, e.g. "Large,Small"; the first one is used.</summary>
        public string SizeDefinition
        {
            get { return (string)GetValue(SizeDefinitionProperty); }
            set { SetValue(SizeDefinitionProperty, value); }
        }

        public bool IsSmallImageVisible
        {
            get { return (bool)GetValue(IsSmallImageVisibleProperty); }
            set { SetValue(IsSmallImageVisibleProperty, value); }
        }

        public double LargeImageHeightWidth
        {
            get { return (double)GetValue(LargeImageHeightWidthProperty); }
            set { SetValue(LargeImageHeightWidthProperty, value); }
        }

        public bool IsToggle
        {
            get { return (bool)GetValue(IsToggleProperty); }
            set { SetValue(IsToggleProperty, value); }
        }

        public bool IsChecked
        {
            get { return (bool)GetValue(IsCheckedProperty); }
            set { SetValue(IsCheckedProperty, value); }
        }

        public bool IsSelected
        {
            get { return (bool)GetValue(IsSelectedProperty); }
            set { SetValue(IsSelectedProperty, value); }
        }

        public bool IsDropDownOpen
        {
            get { return (bool)GetValue(IsDropDownOpenProperty); }
            set { SetValue(IsDropDownOpenProperty, value); }
        }

        /// <summary>Checked toggle buttons of one group name under the same parent exclude each other.</summary>
        public string GroupName
        {
            get { return (string)GetValue(GroupNameProperty); }
            set { SetValue(GroupNameProperty, value); }
        }

        public string KeyTip
        {
            get { return Ribbon.GetKeyTip(this); }
            set { Ribbon.SetKeyTip(this, value); }
        }

        protected override void OnClick()
        {
            if (Content != null && !(Content is string))
            {
                IsDropDownOpen = !IsDropDownOpen;
            }
            else if (IsToggle)
            {
                IsChecked = !string.IsNullOrEmpty(GroupName) || !IsChecked;
            }

            base.OnClick();
        }

        private static void OnSizeDefinitionChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var first = (e.NewValue as string)?.Split(',').FirstOrDefault()?.Trim();
            if (!string.IsNullOrEmpty(first) && Enum.TryParse(first, true, out SizeForm size))
            {
                ((RibbonButton)d).SizeForm = size;
            }
        }

        private static void OnIsCheckedChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var button = (RibbonButton)d;
            if (!(bool)e.NewValue || string.IsNullOrEmpty(button.GroupName) || !(VisualTreeHelper.GetParent(button) is Panel panel))
            {
                return;
            }

            foreach (var other in panel.Children.OfType<RibbonButton>())
            {
                if (!ReferenceEquals(other, button) && other.GroupName == button.GroupName)
                {
                    other.IsChecked = false;
                }
            }
        }

        private static void OnIsSelectedChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((RibbonButton)d).IsSelectedChanged?.Invoke(d, e);
        }
    }

    /// <summary>The base of the drop-down and split buttons: label, icons and the items shown in the drop-down.</summary>
    public partial class RibbonItemsControl : HeaderedItemsControl
    {
        public static readonly DependencyProperty LabelProperty = DependencyProperty.Register(
            nameof(Label), typeof(string), typeof(RibbonItemsControl), new PropertyMetadata(null));

        public static readonly DependencyProperty SmallIconProperty = DependencyProperty.Register(
            nameof(SmallIcon), typeof(ImageSource), typeof(RibbonItemsControl), new PropertyMetadata(null));

        public static readonly DependencyProperty LargeIconProperty = DependencyProperty.Register(
            nameof(LargeIcon), typeof(ImageSource), typeof(RibbonItemsControl), new PropertyMetadata(null));

        public static readonly DependencyProperty SizeProperty = DependencyProperty.Register(
            nameof(Size), typeof(SizeMode), typeof(RibbonItemsControl), new PropertyMetadata(SizeMode.Normal));

        public static readonly DependencyProperty LabelPositionProperty = DependencyProperty.Register(
            nameof(LabelPosition), typeof(Dock), typeof(RibbonItemsControl), new PropertyMetadata(Dock.Right));

        public static readonly DependencyProperty IsDropDownOpenProperty = DependencyProperty.Register(
            nameof(IsDropDownOpen), typeof(bool), typeof(RibbonItemsControl),
            new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnIsDropDownOpenChanged));

        public static readonly DependencyProperty CommandParameterProperty = DependencyProperty.Register(
            nameof(CommandParameter), typeof(object), typeof(RibbonItemsControl), new PropertyMetadata(null));

        public RibbonItemsControl()
        {
            // A button clicked inside the drop-down closes it.
            AddHandler(ButtonBase.ClickEvent, new RoutedEventHandler((s, e) =>
            {
                if (e.OriginalSource is FrameworkElement fe && fe.TemplatedParent != this && !ReferenceEquals(fe, this))
                {
                    IsDropDownOpen = false;
                }
            }));
            AddHandler(MenuItem.ClickEvent, new RoutedEventHandler((s, e) => IsDropDownOpen = false));
        }

        public event PropertyChangedCallback IsDropDownOpenChanged;

        public string Label
        {
            get { return (string)GetValue(LabelProperty); }
            set { SetValue(LabelProperty, value); }
        }

        public ImageSource SmallIcon
        {
            get { return (ImageSource)GetValue(SmallIconProperty); }
            set { SetValue(SmallIconProperty, value); }
        }

        public ImageSource LargeIcon
        {
            get { return (ImageSource)GetValue(LargeIconProperty); }
            set { SetValue(LargeIconProperty, value); }
        }

        public SizeMode Size
        {
            get { return (SizeMode)GetValue(SizeProperty); }
            set { SetValue(SizeProperty, value); }
        }

        public Dock LabelPosition
        {
            get { return (Dock)GetValue(LabelPositionProperty); }
            set { SetValue(LabelPositionProperty, value); }
        }

        public bool IsDropDownOpen
        {
            get { return (bool)GetValue(IsDropDownOpenProperty); }
            set { SetValue(IsDropDownOpenProperty, value); }
        }

        public object CommandParameter
        {
            get { return GetValue(CommandParameterProperty); }
            set { SetValue(CommandParameterProperty, value); }
        }

        public string KeyTip
        {
            get { return Ribbon.GetKeyTip(this); }
            set { Ribbon.SetKeyTip(this, value); }
        }




        private static void OnIsDropDownOpenChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((RibbonItemsControl)d).IsDropDownOpenChanged?.Invoke(d, e);
        }
    }

    /// <summary>A button that opens its items in a drop-down.</summary>
    public partial class DropDownButton : RibbonItemsControl
    {
        static DropDownButton()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(DropDownButton), new FrameworkPropertyMetadata(typeof(DropDownButton)));
        }

        public DropDownButton()
        {
        }
    }

    /// <summary>A button with a command part and a drop-down part.</summary>
    public partial class SplitButton : DropDownButton
    {
        public static readonly DependencyProperty CommandProperty = DependencyProperty.Register(
            nameof(Command), typeof(ICommand), typeof(SplitButton), new PropertyMetadata(null));

        static SplitButton()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SplitButton), new FrameworkPropertyMetadata(typeof(SplitButton)));
        }

        public SplitButton()
        {
        }

        public event RoutedEventHandler Click;

        public ICommand Command
        {
            get { return (ICommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            if (GetTemplateChild("PART_Button") is Button button)
            {
                button.Click += (s, e) => Click?.Invoke(this, e);
            }
        }
    }

    /// <summary>A group of items inside a drop-down.</summary>
    public partial class DropDownMenuGroup : ItemsControl
    {
        public static readonly DependencyProperty ColumnMinWidthProperty = DependencyProperty.Register(
            nameof(ColumnMinWidth), typeof(double), typeof(DropDownMenuGroup), new PropertyMetadata(0d));

        public static readonly DependencyProperty RowMinHeightProperty = DependencyProperty.Register(
            nameof(RowMinHeight), typeof(double), typeof(DropDownMenuGroup), new PropertyMetadata(0d));

        public double ColumnMinWidth
        {
            get { return (double)GetValue(ColumnMinWidthProperty); }
            set { SetValue(ColumnMinWidthProperty, value); }
        }

        public double RowMinHeight
        {
            get { return (double)GetValue(RowMinHeightProperty); }
            set { SetValue(RowMinHeightProperty, value); }
        }
    }

    public partial class DropDownMenuItem : MenuItem
    {
    }

    public partial class RibbonMenuItem : MenuItem
    {
        /// <summary>Whether the icon column shows; kept for the callers.</summary>
        public bool IconBarEnabled { get; set; }
    }

    /// <summary>A gallery: its groups of items in a wrapping layout.</summary>
    [ContentProperty("GalleryGroups")]
    public partial class RibbonGallery : ItemsControl
    {
        public RibbonGallery()
        {
            GalleryGroups = new ObservableCollection<RibbonGalleryGroup>();
            ItemsSource = GalleryGroups;
        }

        public ObservableCollection<RibbonGalleryGroup> GalleryGroups { get; }
    }

    public partial class RibbonGalleryGroup : ItemsControl
    {
        public RibbonGalleryGroup()
        {
            ItemsPanel = RibbonTemplates.WrapPanel();
        }
    }

    public partial class RibbonGalleryItem : Button
    {
    }

    public partial class RibbonComboBox : ComboBox
    {
        public static readonly DependencyProperty SelectionMenuItemTemplateProperty = DependencyProperty.Register(
            nameof(SelectionMenuItemTemplate), typeof(DataTemplate), typeof(RibbonComboBox),
            new PropertyMetadata(null, (d, e) => ((RibbonComboBox)d).ItemTemplate = (DataTemplate)e.NewValue));

        /// <summary>The template of the items in the drop-down list.</summary>
        public DataTemplate SelectionMenuItemTemplate
        {
            get { return (DataTemplate)GetValue(SelectionMenuItemTemplateProperty); }
            set { SetValue(SelectionMenuItemTemplateProperty, value); }
        }

        public string KeyTip
        {
            get { return Ribbon.GetKeyTip(this); }
            set { Ribbon.SetKeyTip(this, value); }
        }
    }

    public partial class RibbonComboBoxItem : ComboBoxItem
    {
    }

    public partial class RibbonCheckBox : CheckBox
    {
        public static readonly DependencyProperty LabelProperty = DependencyProperty.Register(
            nameof(Label), typeof(string), typeof(RibbonCheckBox), new PropertyMetadata(null, (d, e) =>
            {
                var box = (RibbonCheckBox)d;
                if (box.Content == null || Equals(box.Content, e.OldValue))
                {
                    box.Content = e.NewValue;
                }
            }));

        public string Label
        {
            get { return (string)GetValue(LabelProperty); }
            set { SetValue(LabelProperty, value); }
        }

        public bool IsRecent { get; set; }
    }

    public partial class RibbonTextBox : TextBox
    {
    }

    public partial class RibbonSeparator : Separator
    {
    }

    /// <summary>A row of ribbon buttons.</summary>
    public partial class ButtonPanel : StackPanel
    {
        public static readonly DependencyProperty ShowBackgroundProperty = DependencyProperty.Register(
            nameof(ShowBackground), typeof(bool), typeof(ButtonPanel), new PropertyMetadata(true, (d, e) =>
                ((ButtonPanel)d).Background = (bool)e.NewValue ? SystemColors.ControlLightBrush : null));

        public ButtonPanel()
        {
            Orientation = Orientation.Horizontal;
            Background = SystemColors.ControlLightBrush;
        }

        public bool ShowBackground
        {
            get { return (bool)GetValue(ShowBackgroundProperty); }
            set { SetValue(ShowBackgroundProperty, value); }
        }
    }

    public partial class LabelTextBlock : TextBlock
    {
    }

    public partial class RibbonAutomatableTextBlock : TextBlock
    {
    }

    /// <summary>A rich tool tip: a bold description, the content and a help line.</summary>
    public partial class ScreenTip : ToolTip
    {
        public static readonly DependencyProperty DescriptionProperty = DependencyProperty.Register(
            nameof(Description), typeof(string), typeof(ScreenTip), new PropertyMetadata(null));

        public static readonly DependencyProperty HelpTextProperty = DependencyProperty.Register(
            nameof(HelpText), typeof(string), typeof(ScreenTip), new PropertyMetadata(null));

        static ScreenTip()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ScreenTip), new FrameworkPropertyMetadata(typeof(ScreenTip)));
        }

        public ScreenTip()
        {
        }

        public string Description
        {
            get { return (string)GetValue(DescriptionProperty); }
            set { SetValue(DescriptionProperty, value); }
        }

        public string HelpText
        {
            get { return (string)GetValue(HelpTextProperty); }
            set { SetValue(HelpTextProperty, value); }
        }
    }

    /// <summary>The quick access toolbar: copies of ribbon items the user added.</summary>
    public partial class QuickAccessToolBar : ItemsControl
    {
        public QuickAccessToolBar()
        {
            ItemsPanel = RibbonTemplates.HorizontalPanel();
        }

        /// <summary>Raised with QATItemEventArgs when an item is added.</summary>
        public event EventHandler QATItemAdded;

        /// <summary>Raised with QATItemEventArgs when an item is removed.</summary>
        public event EventHandler QATItemRemoved;

        internal Ribbon ParentRibbon { get; set; }

        internal bool Contains(FrameworkElement original)
        {
            return Items.OfType<FrameworkElement>().Any(i => ReferenceEquals(i.Tag, original));
        }

        /// <summary>Adds a copy of a ribbon item (its label, icon, tool tip and command) to the toolbar.</summary>
        public void AddItem(FrameworkElement original)
        {
            if (original == null || Contains(original))
            {
                return;
            }

            var copy = new Button { Tag = original, ToolTip = original.ToolTip, Padding = new Thickness(2), Name = original.Name };
            switch (original)
            {
                case RibbonButton rb:
                    copy.Content = rb.SmallIcon != null ? (object)new Image { Source = rb.SmallIcon, Width = 16, Height = 16 } : rb.Label;
                    copy.Command = rb.Command;
                    copy.CommandParameter = rb.CommandParameter;
                    copy.CommandTarget = rb.CommandTarget;
                    break;
                case SplitButton sb:
                    copy.Content = sb.SmallIcon != null ? (object)new Image { Source = sb.SmallIcon, Width = 16, Height = 16 } : sb.Label;
                    copy.Command = sb.Command;
                    copy.CommandParameter = sb.CommandParameter;
                    break;
                case RibbonItemsControl ric:
                    copy.Content = ric.SmallIcon != null ? (object)new Image { Source = ric.SmallIcon, Width = 16, Height = 16 } : ric.Label;
                    copy.Click += (s, e) => ric.IsDropDownOpen = true;
                    break;
                default:
                    copy.Content = original.Name;
                    break;
            }

            var menu = new ContextMenu();
            var remove = new MenuItem { Header = "Remove from Quick Access Toolbar" };
            remove.Click += (s, e) => RemoveItem(copy);
            menu.Items.Add(remove);
            copy.ContextMenu = menu;
            Items.Add(copy);
            QATItemAdded?.Invoke(this, new QATItemEventArgs(original, copy));
        }

        /// <summary>Removes a copy made by AddItem.</summary>
        public void RemoveItem(FrameworkElement copy)
        {
            if (copy == null || !Items.Contains(copy))
            {
                return;
            }

            Items.Remove(copy);
            QATItemRemoved?.Invoke(this, new QATItemEventArgs(copy.Tag, copy));
        }
    }

    public partial class QATItemEventArgs : EventArgs
    {
        public QATItemEventArgs(object originalItem, object clonedItem)
        {
            OriginalItem = originalItem;
            ClonedItem = clonedItem;
        }

        public object OriginalItem { get; }

        public object ClonedItem { get; }
    }

    /// <summary>Names ribbon items.</summary>
    public static partial class RibbonCommandManager
    {
        private static int _counter;

        /// <summary>The item's Name, or a new name made from its type when it has none.</summary>
        public static string GetUniqueItemName(FrameworkElement item)
        {
            if (item == null)
            {
                return null;
            }

            if (string.IsNullOrEmpty(item.Name))
            {
                item.Name = string.Format("{0}_{1}", item.GetType().Name, ++_counter);
            }

            return item.Name;
        }
    }

    /// <summary>An extra page of the customization dialog.</summary>
    public partial class OptionTab : TabItem
    {
        public TabPosition TabPosition { get; set; }
    }

    /// <summary>The customization dialog: a list of what can be customized (ribbon, quick access toolbar, then the
    /// ribbon's option tabs) with the page of the selected entry, and OK/Cancel in DialogButtonPanel.</summary>
    public partial class QATCustomizationDialog : Window
    {
        public QATCustomizationDialog(Ribbon ribbon)
        {
            Title = "Customize";
            Width = 720;
            Height = 520;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            ShowInTaskbar = false;

            var ribbonPage = new ListBox { ItemsSource = ribbon.Items.OfType<RibbonTab>().Select(t => t.Header).ToList() };
            var qatPage = new ListBox();
            foreach (var item in ribbon.QuickAccessToolBar?.Items.OfType<FrameworkElement>() ?? Enumerable.Empty<FrameworkElement>())
            {
                qatPage.Items.Add(item.Name);
            }

            var pages = new object[] { ribbonPage, qatPage, null }.Concat(ribbon.OptionTabs?.Select(t => t.Content) ?? Enumerable.Empty<object>()).ToList();
            QATCustomizationListBox = new ListBox { Width = 180 };
            QATCustomizationListBox.Items.Add("Ribbon");
            QATCustomizationListBox.Items.Add("Quick Access Toolbar");
            QATCustomizationListBox.Items.Add(new ListBoxItem { Content = new Separator(), IsEnabled = false });
            foreach (var tab in ribbon.OptionTabs ?? Enumerable.Empty<OptionTab>())
            {
                QATCustomizationListBox.Items.Add(tab.Header);
            }

            var page = new ContentControl();
            QATCustomizationListBox.SelectionChanged += (s, e) =>
            {
                var i = QATCustomizationListBox.SelectedIndex;
                page.Content = i >= 0 && i < pages.Count ? pages[i] : null;
            };

            var ok = new Button { Name = "PART_btnOk", Content = "OK", IsDefault = true, MinWidth = 75, Margin = new Thickness(4) };
            // In this stub OK only sets DialogResult. The ribbon and toolbar pages are lists built
            // for display, and nothing changed in them is written back to the ribbon or the quick
            // access toolbar. The Syncfusion dialog applies the user's changes when OK is pressed.
            ok.Click += (s, e) => DialogResult = true;
            var cancel = new Button { Name = "PART_btnCancel", Content = "Cancel", IsCancel = true, MinWidth = 75, Margin = new Thickness(4) };
            DialogButtonPanel = new ItemsControl { ItemsPanel = RibbonTemplates.HorizontalPanel(), HorizontalAlignment = HorizontalAlignment.Right };
            DialogButtonPanel.Items.Add(ok);
            DialogButtonPanel.Items.Add(cancel);

            var root = new DockPanel { Margin = new Thickness(8) };
            DockPanel.SetDock(DialogButtonPanel, Dock.Bottom);
            DockPanel.SetDock(QATCustomizationListBox, Dock.Left);
            root.Children.Add(DialogButtonPanel);
            root.Children.Add(QATCustomizationListBox);
            root.Children.Add(page);
            Content = root;
            QATCustomizationListBox.SelectedIndex = 0;
            Closed += (s, e) =>
            {
                // The option tab pages belong to the ribbon's owner and may be shown again.
                page.Content = null;
            };
        }

        /// <summary>The panel of the dialog's buttons (OK is named PART_btnOk).</summary>
        public ItemsControl DialogButtonPanel { get; }

        /// <summary>The list of pages: 0 ribbon, 1 quick access toolbar, 2 a separator, then the option tabs.</summary>
        public ListBox QATCustomizationListBox { get; }
    }

    /// <summary>A small toolbar shown near the pointer.</summary>
    public partial class MiniToolbar : ItemsControl
    {
    }
}
