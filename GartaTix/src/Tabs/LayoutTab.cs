/*
 * Drives the layout designer ribbon tab. It tracks which layout window's control it works against,
 * binds ribbon buttons to that control, and turns ribbon actions into calls on the control or on
 * the core command controller. Those actions cover font, size, colors, alignment, spacing,
 * rotation, symbol effects, and adding frames or smart-text aliases. Application and broker events
 * on front-window change, selection change and text-frame font change rebuild a per-frame cache of
 * the selected text frames' attributes, and the ribbon's shown font, alignment and spacing are
 * derived from that cache. Hover previews write temporary values to the cached frames and are
 * reverted from the cache unless a choice is committed, all inside an undo group opened when a
 * dropdown opens and closed, or cancelled, when it closes. A shared _ignoreChanges flag mutes the
 * ribbon change handlers while the code itself pushes values into the controls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using TeltaTro.MelsaNex;
using TeltaTro.MelsaNex.Interop;
using TeltaTro.MelsaNex.Controls;
using TeltaTro.MelsaNex.Base;
using System.Collections;
using System.Collections.ObjectModel;
using Syncfusion.Windows.Tools.Controls;
using TeltaTro.Commands;
using TeltaTro.Application;
using TeltaTro.Types;
using TeltaTro.Constants;
using TeltaTro.MelsaNex.Controls.Layout;
using TeltaTro.MelsaNex.Controls.Layout.SmartTextEvaluator;
using TeltaTro.MelsaNex.Controls.Layout.UndoRedo;
using TeltaTro.MelsaNex.NativeInterop;
using ColorPaletteSplitButton = TeltaTro.Controls.ColorPaletteSplitButton;
using SymbolPatternUserControl = TeltaTro.Controls.SymbolPatternUserControl;
using static TeltaTro.Commands.MapBasicCommand;

using SelectionChangedEventArgs = System.Windows.Controls.SelectionChangedEventArgs;
namespace GartaTix.Tabs
{
    /// <summary>
    /// Interaction logic for LayoutTab.xaml
    /// </summary>
    public partial class LayoutTab : TabBase, INotifyPropertyChanged
    {
        //******************************************************************************
        // Private member variables (sorted alphabetically)
        //******************************************************************************
        private static readonly RoutedCommand LayoutDesignerTextStyleCommand = new RoutedCommand("LayoutDesignerTextStyle", typeof(LayoutTab));
        /// <summary>
        /// The routed commands are static, so every LayoutTab instance shares the same command
        /// objects; each instance binds them to its own handlers in the constructor, and XAML
        /// reaches them through the public instance properties below.
        /// </summary>
        private static readonly RoutedCommand LayoutDesignerIncreaseFontSizeCommand = new RoutedCommand("LayoutDesignerIncreaseFont", typeof(LayoutTab));
        private static readonly RoutedCommand LayoutDesignerDecreaseFontSizeCommand = new RoutedCommand("LayoutDesignerDecreaseFont", typeof(LayoutTab));

        // NOTE: This attribute is not singlton;s instance. so it's value is different from singleton
        private bool _ignoreChanges = false;

        /// <summary>
        /// Assigned false at the start of the constructor and true as its last step; the font size
        /// and color handlers test it, so events raised while InitializeComponent builds the
        /// controls do not push styles to a layout.
        /// </summary>
        private readonly bool _isInitialized = false;

        /// <summary>
        /// Window id of the layout whose control is held in _layoutControl, or 0 when none is held.
        /// Events_LayoutSelectionChanged only reacts to events carrying this id, so selection
        /// changes in other layouts are ignored.
        /// </summary>
        private int _layoutWindowId = 0;

        /// <summary>
        /// Choices for the rotate-frame combo box in 45-degree steps. SetRotateComboBoxDisplayValue
        /// parses these strings to doubles and looks for the current frame angle among them, so an
        /// angle such as 30 matches none and the box is shown empty.
        /// </summary>
        private readonly ObservableCollection<string> _rotationAngles = new ObservableCollection<string>()
        {
            "0",
            "45",
            "90",
            "135",
            "180",
            "225",
            "270",
            "315"
        };
        // Collection with unique key-value pairs of <FrameId, TextFrameAttributes> from selected layout text frames 
        private readonly Dictionary<int, TextFrameAttributes> _selectedTextStylesCollection = new Dictionary<int, TextFrameAttributes>();

        // Copy of the selected text styles taken when the font size drop down opens
        private Dictionary<int, TextFrameAttributes> _fontSizePreviewCache;
        /// <summary>
        /// True between LayoutFontSizeEditStart and LayoutFontSizeEditEnd; it keeps one undo group
        /// open across a run of typed or previewed size changes and stops a second group from being
        /// opened on top of it.
        /// </summary>
        private bool _fontSizeEditInProgress;
        /// <summary>
        /// Whether the current size edit left a real change; when it is false at edit end the undo
        /// group is closed with cancel, so previews that were reverted leave no undo step.
        /// </summary>
        private bool _fontSizeChanged;

        /// <summary>
        /// Static, so the alignment chosen while no text frame is selected is shared by every
        /// LayoutTab instance; SetSessionFont copies it into CurrentTextAlignment and onto the
        /// layout control.
        /// </summary>
        private static TextAlignment SessionTextAlignment { get; set; }
        /// <summary>
        /// Static for the same reason as SessionTextAlignment: the line spacing chosen with no text
        /// selected is shared across instances and restored by SetSessionFont.
        /// </summary>
        private static LineSpacing SessionLineSpacing { get; set; }
        /// <summary>
        /// Control of the layout window this tab currently works against, or null when there is
        /// none. Most handlers either return early or skip their layout calls when it is null, so
        /// ribbon actions are harmless without a layout.
        /// </summary>
        private TeltaTro.MelsaNex.Controls.Layout.LayoutControl _layoutControl;
        /// <summary>
        /// Font shown by the ribbon. It starts as Arial at the helper's default size in black, is
        /// replaced by a merge of the selected text frames' attributes, and is filled in place by
        /// GetLayoutSelectedTextFontStyle when no text frame is selected.
        /// </summary>
        private LabelFontDefinition _fontDefinition = new LabelFontDefinition
        {
            FontFamily = new FontFamily("Arial"),
            FontSize = FontHelper.DefaultFontSize,
            FontColor = Colors.Black
        };

        /// <summary>
        /// Backing field for EnableLayoutControls; it feeds the multi-binding that enables the
        /// background color picker.
        /// </summary>
        private bool _enableLayoutControls;
        /// <summary>
        /// Guards Subscribe and Unsubscribe so each handler is attached at most once and detached
        /// only after being attached.
        /// </summary>
        private bool _subscribed;
        /// <summary>
        /// Angle text bound to the rotate combo box; null means the selection has mixed or
        /// unsupported angles and the box is shown empty.
        /// </summary>
        private string _selectedRotationAngle;
        /// <summary>
        /// Set when a font family or color is really chosen while its dropdown or palette is open.
        /// At close, false means the hover preview is reverted and the undo group cancelled; true
        /// means the change is kept and the flag is reset for the next open.
        /// </summary>
        private bool _isTextStyleAttributeCommitted = false;

        /// <summary>
        /// Last symbol pattern shown by the symbol styles button; the SymbolBackgroundEffectsInfo
        /// setter compares against it to skip notifications for unchanged values.
        /// </summary>
        private SymbolPatternInfo _symbolBackgroundEffectsInfo;
        /// <summary>
        /// Makes a second Dispose call a no-op.
        /// </summary>
        private bool _disposed;

        //******************************************************************************
        // Constructors (sorted alphabetically)
        //******************************************************************************

        public LayoutTab()
           : this(false, false, null)
        { }

        /// <summary>
        /// The optional parameters decide where the layout control comes from: a floating layout
        /// window passes its own window info and binds to it at once, while a docked tab follows
        /// the front window through Events_FrontWindowChanged.
        /// </summary>
        public LayoutTab(bool initBinding, bool isInFloatingWindow = false, IWindowInfo floatingLayoutWindowInfo = null)
        {
            _isInitialized = false;
            InitBinding = initBinding;
            IsInFloatingWindow = isInFloatingWindow;

            // Layout designer text formatting commands
            CommandBindings.Add(new CommandBinding(LayoutDesignerTextStyleCommand, ExecuteTextStyleChanged, CanExecuteTextStyleChanged));
            // Increase and decrease reuse the text-style CanExecute, so they are disabled whenever
            // no layout control is held or the layout style controls are not licensed.
            CommandBindings.Add(new CommandBinding(LayoutDesignerIncreaseFontSizeCommand, LayoutIncreaseFontButton_OnClick, CanExecuteTextStyleChanged));
            CommandBindings.Add(new CommandBinding(LayoutDesignerDecreaseFontSizeCommand, LayoutDecreaseFontButton_OnClick, CanExecuteTextStyleChanged));

            // The command bindings are added before InitializeComponent, while every named control
            // used afterwards only exists once InitializeComponent has run.
            InitializeComponent();
            // A floating tab binds to its own window straight away; a docked tab still has a null
            // _layoutControl here, so UpdateForLayoutControl disables the layout-specific buttons
            // until a front-window change supplies a control.
            if (IsInFloatingWindow)
            {
                // Without window info a floating tab binds no control and stays disabled; floating
                // tabs never adopt the front window's control later.
                if (floatingLayoutWindowInfo != null)
                {
                    InitLayoutControl(floatingLayoutWindowInfo.WindowId);
                }
            }
            else
            {
                UpdateForLayoutControl();
            }

            // Undo and redo buttons are hidden, not disabled, when undo support is not active.
            if (!UndoActivation.IsActive)
            {
                UndoButton.Visibility = Visibility.Collapsed;
                RedoButton.Visibility = Visibility.Collapsed;
            }
            
            // Events are attached only after the controls are built and bound, so no handler runs
            // against a half-built tab; _isInitialized is raised after that.
            Subscribe();
            _isInitialized = true;
        }

        /// <summary>
        /// Applies a symbol pattern change to the selected symbol frames. The event is static on
        /// SymbolPatternUserControl, so it fires for every such control in the application; the
        /// name check keeps only changes from this tab's symbol styles button. EventArgs.Empty is
        /// treated as carrying no change, and nothing happens when no symbol frame is selected.
        /// </summary>
        void OnSymbolBackgroundInfoChanged(object sender, EventArgs e)
        {
            if (_layoutControl == null || !_layoutControl.IsSymbolFrameSelected)
                return;
            var control = sender as SymbolPatternUserControl;
            if (control == null || e == EventArgs.Empty)
                return;
            if (control.Name != LayoutSymbolStylesButton.Name)
                return;
            var info = control.PatternInfo;
            if (info != null)
            {
                _layoutControl.UpdateSelectedSymbols(info, true);
            }
        }

        //******************************************************************************
        // Public properties
        //******************************************************************************
        public RoutedCommand LayoutDesignerTextStyle => LayoutDesignerTextStyleCommand;

        public RoutedCommand LayoutDesignerIncreaseFont => LayoutDesignerIncreaseFontSizeCommand;

        public RoutedCommand LayoutDesignerDecreaseFont => LayoutDesignerDecreaseFontSizeCommand;

        /// <summary>
        /// Fixed at construction; it decides whether a front-window change rebinds the layout
        /// control or only refreshes text state for the window already bound.
        /// </summary>
        private bool IsInFloatingWindow { get; }

        /// <summary>
        /// Notifies only on a real change. It feeds the multi-binding that enables the background
        /// color picker; UpdateForLayoutControl sets it true only when the guide and grid controls
        /// are licensed, and false when no control is held.
        /// </summary>
        public bool EnableLayoutControls
        {
            get => _enableLayoutControls;
            set
            {
                if (_enableLayoutControls != value)
                {
                    _enableLayoutControls = value;
                    OnPropertyChanged("EnableLayoutControls");
                }
            }
        }

        /// <summary>
        /// Bound as the rotate combo box's items; the same list is searched by
        /// SetRotateComboBoxDisplayValue.
        /// </summary>
        public ObservableCollection<string> RotationAngles => _rotationAngles;

        /// <summary>
        /// Notifies on every set, even with the same instance, so the ribbon re-reads the font
        /// after SetSessionFont or a rebuild from the selection.
        /// </summary>
        public LabelFontDefinition FontDefinition
        {
            get => _fontDefinition;
            set
            {
                _fontDefinition = value;
                OnPropertyChanged("FontDefinition");
            }
        }

        /// <summary>
        /// Null stands for mixed alignment across the selected frames; the three justify buttons
        /// bind to this value through a converter with Left, Center and Right as parameters, so
        /// with null none of them appears selected.
        /// </summary>
        private TextAlignment? _currentTextAlignment = TextAlignment.Left;
        public TextAlignment? CurrentTextAlignment
        {
            get => _currentTextAlignment;
            set
            {
                _currentTextAlignment = value;
                OnPropertyChanged("CurrentTextAlignment");
            }
        }

        /// <summary>
        /// Returns the alignment shared by every cached frame, or null when the collection is null,
        /// empty or mixed. Example: frames with Left, Left and Center give null; two frames with
        /// Left give Left; a single frame gives its own alignment.
        /// </summary>
        private static TextAlignment? TextFrameAttributesCollectionToTextAlignment(Dictionary<int, TextFrameAttributes> selectedTextStylesCollection)
        {
            TextAlignment? tetAlignment = null;
            if (selectedTextStylesCollection != null && selectedTextStylesCollection.Count > 0)
            {
                var values = selectedTextStylesCollection.Values;
                TextAlignment first = values.First().TextAlignment;
                if (values.Skip(1).All(v => v.TextAlignment.Equals(first)))
                {
                    tetAlignment = first;
                }
            }
            return tetAlignment;
        }

        /// <summary>
        /// Null stands for mixed spacing; the three line spacing menu items bind to it one-way
        /// through a converter.
        /// </summary>
        private LineSpacing? _currentLineSpacing = LineSpacing.Single;
        public LineSpacing? CurrentLineSpacing
        {
            get => _currentLineSpacing;
            set
            {
                _currentLineSpacing = value;
                OnPropertyChanged("CurrentLineSpacing");
            }
        }

        /// <summary>
        /// Same rule as the alignment helper, applied to line spacing: the common value, or null
        /// for a null, empty or mixed collection.
        /// </summary>
        private static LineSpacing? TextFrameAttributesCollectionToLineSpacing(Dictionary<int, TextFrameAttributes> selectedTextStylesCollection)
        {
            LineSpacing? lineSpacing = null;
            if (selectedTextStylesCollection != null && selectedTextStylesCollection.Count > 0)
            {
                var values = selectedTextStylesCollection.Values;
                LineSpacing first = values.First().LineSpacing;
                if (values.Skip(1).All(v => v.LineSpacing.Equals(first)))
                {
                    lineSpacing = first;
                }
            }
            return lineSpacing;
        }

        /// <summary>
        /// Setting the same instance raises nothing. Events_FrontWindowChanged assigns the field
        /// directly and relies on UpdateForLayoutControl, which raises the LayoutControl
        /// notification itself.
        /// </summary>
        public TeltaTro.MelsaNex.Controls.Layout.LayoutControl LayoutControl
        {
            get => _layoutControl;
            set
            {
                if (ReferenceEquals(_layoutControl, value))
                    return;
                _layoutControl = value;
                OnPropertyChanged("LayoutControl");
            }
        }

        /// <summary>
        /// Stores and announces a symbol pattern only when it differs from the stored one in the
        /// fields its type carries. value.Type is read before anything else, so callers pass a
        /// non-null value; types other than the two handled leave the stored value untouched.
        /// </summary>
        public SymbolPatternInfo SymbolBackgroundEffectsInfo
        {
            get => _symbolBackgroundEffectsInfo;
            set
            {
                switch (value.Type)
                {
                    case SymbolProperties.SymbolType.EfficientFonts:
                        // Font symbols: when nothing, or a pattern of another kind, is stored, the
                        // new value replaces it outright; a new value that is not a font pattern
                        // is ignored; otherwise it replaces the stored one only when background,
                        // bold or drop shadow differ.
                        var v0 = _symbolBackgroundEffectsInfo as TTFSymbolPatternInfo;
                        var v1 = value as TTFSymbolPatternInfo;
                        if (v0 == null)
                        {
                            _symbolBackgroundEffectsInfo = value;
                            OnPropertyChanged("SymbolBackgroundEffectsInfo");
                            break;
                        }
                        if (v1 == null)
                            break;
                        if (v0.Background == v1.Background && v0.Bold == v1.Bold && v0.DropShadow == v1.DropShadow)
                            break;
                        _symbolBackgroundEffectsInfo = value;
                        OnPropertyChanged("SymbolBackgroundEffectsInfo");
                        break;
                    // Vector symbols follow the same rule, compared over the apply-color,
                    // disable-apply-color, actual-size and show-background flags.
                    case SymbolProperties.SymbolType.EnhancedVector:
                        var v2 = _symbolBackgroundEffectsInfo as CustomSymbolPatternInfo;
                        var v3 = value as CustomSymbolPatternInfo;
                        if (v2 == null)
                        {
                            _symbolBackgroundEffectsInfo = value;
                            OnPropertyChanged("SymbolBackgroundEffectsInfo");
                            break;
                        }
                        if (v3 != null)
                        {
                            if (v2.ApplyColor == v3.ApplyColor && v2.DisableApplyColor == v3.DisableApplyColor && v2.DisplayAtActualSize == v3.DisplayAtActualSize && v2.ShowBackground == v3.ShowBackground)
                                break;
                            _symbolBackgroundEffectsInfo = value;
                            OnPropertyChanged("SymbolBackgroundEffectsInfo");
                        }
                        break;
                }
            }
        }
        //******************************************************************************
        // Public methods
        //******************************************************************************
        public override void Subscribe()
        {
            // Calling twice attaches nothing twice. With no application instance nothing is
            // attached and the flag stays false, so a later call can still subscribe.
            if ((_subscribed) || (TeltaTroApplication.Instance == null))
                return;

            TeltaTroApplication.Instance.Events.FrontWindowChanged += Events_FrontWindowChanged;  // FrontWindowChanged event is raised whenever the current window changes to a new window
            TeltaTroApplication.Instance.Events.LayoutSelectionChanged += Events_LayoutSelectionChanged;
            TeltaTroApplication.Instance.Events.LayoutTextFrameFontChanged += Events_LayoutTextFrameFontChanged;
            
            // These dropdown handlers rebuild the add-map, add-browser and text-alias menus each
            // time the dropdown opens, so the menus reflect the windows and aliases present at
            // that moment.
            AddMapSplitButton.IsDropDownOpenChanged += MapSelectionToolsSplitButton_IsDropDownOpenChanged;
            AddBrowserSplitButton.IsDropDownOpenChanged += AddBrowserSplitButton_IsDropDownOpenChanged;

            // Broker events: a text style change from the core rebuilds the text cache, and a
            // symbol frame property change refreshes the symbol and rotation displays.
            MICore.Instance.EventBroker.LayoutDesignerTextStyleChanged += EventBroker_LayoutDesignerTextStyleChanged;
            MICore.Instance.EventBroker.LayoutSymbolFramePropertiesChanged += EventBroker_LayoutSymbolFramePropertiesChanged;
            // The event is static, so this tab stays attached to it, and reachable through it,
            // until Unsubscribe removes the handler.
            SymbolPatternUserControl.SymbolPatternChangedEvent += OnSymbolBackgroundInfoChanged;
            AddTextSplitButton.IsDropDownOpenChanged += AddTextSplitButtonOnIsDropDownOpenChanged;
            _subscribed = true;

        }
        /// <summary>
        /// Mirrors Subscribe. Application events are detached only while the instance still exists;
        /// control, broker and static handlers are always removed.
        /// </summary>
        public override void Unsubscribe()
        {
            if (!_subscribed)
                return;
            if (TeltaTroApplication.Instance != null)
            {
                TeltaTroApplication.Instance.Events.FrontWindowChanged -= Events_FrontWindowChanged;
                TeltaTroApplication.Instance.Events.LayoutSelectionChanged -= Events_LayoutSelectionChanged;
                TeltaTroApplication.Instance.Events.LayoutTextFrameFontChanged -= Events_LayoutTextFrameFontChanged;
            }
            AddMapSplitButton.IsDropDownOpenChanged -= MapSelectionToolsSplitButton_IsDropDownOpenChanged;
            AddBrowserSplitButton.IsDropDownOpenChanged -= AddBrowserSplitButton_IsDropDownOpenChanged;

            MICore.Instance.EventBroker.LayoutDesignerTextStyleChanged -= EventBroker_LayoutDesignerTextStyleChanged;
            MICore.Instance.EventBroker.LayoutSymbolFramePropertiesChanged -= EventBroker_LayoutSymbolFramePropertiesChanged;
            SymbolPatternUserControl.SymbolPatternChangedEvent -= OnSymbolBackgroundInfoChanged;
            AddTextSplitButton.IsDropDownOpenChanged -= AddTextSplitButtonOnIsDropDownOpenChanged;
            _subscribed = false;
        }
        /// <summary>
        /// The guard makes repeated Dispose calls reach the base class only once.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (_disposed)
                return;
            _disposed = true;
            base.Dispose(disposing);
        }
        //******************************************************************************
        // Event handlers
        //******************************************************************************
        public event PropertyChangedEventHandler PropertyChanged;

        //******************************************************************************
        // Protected/Private methods (sorted alphabetically)
        //******************************************************************************
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // Callers pass the property name as a string, so renaming a property means updating
            // those strings as well.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        internal void Events_FrontWindowChanged(object sender, IWindowInfo winInfo)
        {
            /*
             IWindowInfo is null in two scenarios
             1. When the user closes a named window.
             2. When the user closes a unnamed window.
             If user closes a MapWindow (both named and unnamed), FW will be a map window
             Only if a unnamed LayoutWindow is closed, there will no MapWindow, and FW becomes null
            */
            if (winInfo != null)
            {
                // Reparented windows return before the rotation and symbol refresh at the end, so
                // nothing on the tab changes for them.
                if (winInfo.IsReparented)
                {
                    return;
                }
                if (IsInFloatingWindow)
                {
                    _layoutControl?.EvaluateIsTextFrameSelected();
                    // A floating tab keeps its control; it only re-evaluates whether a text frame
                    // is selected and asks the core to raise a text style change, which reaches
                    // the core only when the front window is a layout.
                    RaiseLayoutDesignerTextStyleChanged();
                }
                else
                {
                    // The old control's angle handler is detached before the reference is dropped;
                    // clearing also disables the rotation panel until UpdateForLayoutControl
                    // rebinds it.
                    ClearLayoutControlReference();
                    if (winInfo.WindowType == WindowType.ComposerView) // Layout
                    {
                        ILayoutCommand layoutCommand = CommandController.LayoutCommand(winInfo.WindowId);
                        if (layoutCommand != null)
                        {
                            _layoutWindowId = winInfo.WindowId;
                            // Assigned to the field rather than the property, so no LayoutControl
                            // notification fires here; UpdateForLayoutControl raises it once the
                            // bindings are rebuilt.
                            _layoutControl = layoutCommand as TeltaTro.MelsaNex.Controls.Layout.LayoutControl;
                            SubscribeToLayoutControlFrameAngleChanged();
                        }
                    }
                    // For a front window that is not a layout, _layoutControl stays null here and
                    // UpdateForLayoutControl disables the layout-specific buttons.
                    UpdateForLayoutControl();
                    _layoutControl?.EvaluateIsTextFrameSelected();
                    // Rebuilds the text cache and ribbon font from the new control's selection, or
                    // falls back to the session font when it has no selected text frame.
                    OnTextStyleSelectionChanged();
                }
            }
            else
            {
                // A null front window means no window is left, so the layout controls are disabled
                // and the old control is told no text frame is selected before its reference is
                // dropped.
                EnableLayoutControls = false;
                if (_layoutControl != null)
                {
                    _layoutControl.IsTextFrameSelected = false;
                }
                ClearLayoutControlReference();
                _layoutWindowId = 0;
            }
            // Runs for every front-window change that was not returned early, so the rotation box
            // and symbol button always match the current selection.
            UpdateRotateFrameComboBoxDisplayValue();
            UpdateSymbolStyles();
        }

        private void EventBroker_LayoutDesignerTextStyleChanged(object sender, WindowEventArgs args)
        {
            OnTextStyleSelectionChanged();
        }

        /// <summary>
        /// The command parameter carries the tool number naming which attribute to apply, and the
        /// whole current font definition is sent with it; with no parameter nothing is applied.
        /// </summary>
        private void ExecuteTextStyleChanged(object param, ExecutedRoutedEventArgs args)
        {
            if (args.Parameter != null)
            {
                int toolName = Convert.ToInt32(args.Parameter);
                SetLayoutSelectedTextFontStyle(_fontDefinition, toolName);
            }
        }

        /// <summary>
        /// Text style commands need a held layout control and a licensed style group.
        /// </summary>
        private void CanExecuteTextStyleChanged(object param, CanExecuteRoutedEventArgs args)
        {
            args.CanExecute = _layoutControl != null && CommandController.IsUIControlLicensed(TeltaTroConstants.LayoutStyleControls, false);
        }

        /// <summary>
        /// Only opening matters; closing the dropdown leaves the built items in place until the
        /// next open rebuilds them.
        /// </summary>
        private void AddBrowserSplitButton_IsDropDownOpenChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (((SplitButton)d).IsDropDownOpen) //for add browser btn
            {
                UpdateItemSource(BrowserMenuGroup.Items, BrowserFramesMenuGroup.Items, OnActiveObjectsAdded_Click, LayoutControl.FrameType.Browser);
            }
        }

        /// <summary>
        /// Same as the browser dropdown, for map windows and map frames.
        /// </summary>
        private void MapSelectionToolsSplitButton_IsDropDownOpenChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (((SplitButton)d).IsDropDownOpen) //for add map btn
            {
                UpdateItemSource(MapsMenuGroup.Items, MapFramesMenuGroup.Items, OnActiveObjectsAdded_Click, LayoutControl.FrameType.MapFrame);
            }
        }

        /// <summary>
        /// Reads the button's own state rather than the sender; opening rebuilds the alias list
        /// each time.
        /// </summary>
        private void AddTextSplitButtonOnIsDropDownOpenChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (AddTextSplitButton.IsDropDownOpen) //for aliases
            {
                UpdateAliasItemSource(AliasMenuGroup.Items, OnSmartTextAliasAdded_Click);
            }
        }

        /// <summary>
        /// The menu item's Tag carries the command built by UpdateItemSource, handed to the control
        /// unchanged.
        /// </summary>
        private void OnActiveObjectsAdded_Click(object sender, RoutedEventArgs routedEventArgs)
        {
            if (_layoutControl != null)
            {
                if (sender is FrameworkElement btnItem)
                {
                    _layoutControl.ExecuteCommand(btnItem.Tag);
                }
            }
        }

        /// <summary>
        /// This is to handle the user selected item Alias added from Text Add New.
        /// </summary>
        /// <param name="sender">the object sender</param>
        /// <param name="routedEventArgs">routed Event Args</param>
        private void OnSmartTextAliasAdded_Click(object sender, RoutedEventArgs routedEventArgs)
        {
            // The alias name stored in Tag is passed to the control's insert-text command.
            if (_layoutControl != null)
            {
                if (sender is FrameworkElement btnItem)
                {
                    _layoutControl.InsertTextCommand.Execute(btnItem.Tag);
                }
            }
        }

        /// <summary>
        /// The menu item's Tag is a grid size text; its position in the control's paper grid size
        /// list becomes the grid size index.
        /// </summary>
        private void GridSizeMenu_OnClick(object sender, RoutedEventArgs e)
        {
            string item;
            if ((item = ((MenuItem)sender).Tag as string) != null)
            {
                _layoutControl.GridSizeIndex = LayoutControl.PaperGridSizes.IndexOf(item);
            }
        }

        private void LayoutIncreaseFontButton_OnClick(object sender, RoutedEventArgs e)
        {
            // FontHelper supplies the step rule; IncDecFontSize applies it to the current size or
            // to each selected frame.
            IncDecFontSize(FontHelper.IncrementFontSize);
        }

        private void LayoutDecreaseFontButton_OnClick(object sender, RoutedEventArgs e)
        {
            IncDecFontSize(FontHelper.DecrementFontSize);
        }

        /// <summary>
        /// Two paths. When FontDefinition holds one size, the stepped size is clamped to the
        /// allowed range and sent to the whole selection in one call that records undo; for
        /// example, a step that overshoots MaxFontSize becomes MaxFontSize. When it holds no size,
        /// each cached frame is stepped from its own stored size inside one undo group.
        /// </summary>
        private void IncDecFontSize(Func<int, int> fn)
        {
            // Increment/Decrement for single text frame
            if (FontDefinition.FontSize != null)
            {
                int newFontSize = fn(FontDefinition.FontSize.Value);
                if (newFontSize > TeltaTroConstants.MaxFontSize)
                {
                    newFontSize = TeltaTroConstants.MaxFontSize;
                }
                else if (newFontSize < TeltaTroConstants.MinFontSize)
                {
                    newFontSize = TeltaTroConstants.MinFontSize;
                }
                var newFontDefinition = (LabelFontDefinition)FontDefinition.Clone();
                newFontDefinition.FontSize = newFontSize;

                // The box text is set afterwards so the ribbon shows the new size.
                SetLayoutSelectedTextFontStyle(newFontDefinition, TeltaTroConstants.ToolNameFontSize, true);
                ((ComboBox)LayoutFontSizeDropDown).Text = newFontDefinition.FontSize.ToString();
            }
            else  // Batch Edit size of multiple text frames
            {
                // The undo group is opened before any size changes. It records the selected
                // frames as they are now, and is closed after the per-frame updates.
                BeginSaveUndoStateForChangeText();
                // The loop reads sizes from the cache, which is refreshed only after the group
                // closes, so each frame steps from its size as it was before this click.
                foreach (var item in _selectedTextStylesCollection)
                {
                    int newFontSize = fn((int)item.Value.Size);
                    UpdateTextFrameFontSize(item.Key, newFontSize);
                }
                EndSaveUndoStateForChangeFrame(false);
                // No single size was pushed to the ribbon on this path, so the core is asked to
                // raise a text style change and the ribbon rebuilds from the frames.
                RaiseLayoutDesignerTextStyleChanged();
            }
        }

        /// <summary>
        /// A family picked from the list is applied without its own undo entry; the undo group
        /// opened when the dropdown opened records it, and marking it committed keeps it when the
        /// dropdown closes. This handler tests the element's IsInitialized property rather than
        /// _isInitialized.
        /// </summary>
        private void LayoutFontFamilyDropDown_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (!_ignoreChanges && IsInitialized)
            {
                if (LayoutFontFamilyDropDown.SelectedItem is FontFamily fontFamily)
                {
                    var fontDefinition = (LabelFontDefinition)FontDefinition.Clone();
                    fontDefinition.FontFamily = fontFamily;
                    
                    SetLayoutSelectedTextFontStyle(fontDefinition, TeltaTroConstants.ToolNameFontFamily, false);
                    _isTextStyleAttributeCommitted = true;
                }
            }
        }

        /// <summary>
        /// The sender is the list item that had focus for the key; arrow-key navigation previews
        /// that item's family, while Return and Escape are left to other handlers.
        /// </summary>
        private void LayoutFontFamilyDropDown_OnKeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key != Key.Return && e.Key != Key.Escape)
                PreviewFontFamily(sender as RibbonComboBoxItem);
        }

        /// <summary>
        /// Return on an item applies its family with the default undo behaviour and marks it
        /// committed, so closing the dropdown keeps it.
        /// </summary>
        private void LayoutFontFamilyDropDown_OnKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                if (sender is RibbonComboBoxItem item)
                {
                    if (item.Content is FontFamily fontFamily)
                    {
                        var fontDefinition = (LabelFontDefinition)FontDefinition.Clone();
                        fontDefinition.FontFamily = fontFamily;
                        SetLayoutSelectedTextFontStyle(fontDefinition, TeltaTroConstants.ToolNameFontFamily);
                        _isTextStyleAttributeCommitted = true;
                    }
                }
            }
        }

        /// <summary>
        /// Last item previewed by hover, so moving within one item does not rewrite every frame
        /// again; cleared when the mouse leaves the popup.
        /// </summary>
        ComboBoxItem _lastPreviewedFamily = null;
        /// <summary>
        /// The popup is found by its template part name; leaving it with the mouse reverts any
        /// previewed family. Unloaded removes the same handler.
        /// </summary>
        private void LayoutFontFamilyDropDown_OnLoaded(object sender, RoutedEventArgs e)
        {
            if (((ComboBox)LayoutFontFamilyDropDown).Template.FindName("Popup", LayoutFontFamilyDropDown) is Popup popup)
            {
                popup.MouseLeave += LayoutFontFamilyDropdown_DropDownMouseLeave;
            }
        }

        private void LayoutFontFamilyDropDown_OnUnloaded(object sender, RoutedEventArgs e)
        {
            if (((ComboBox)LayoutFontFamilyDropDown).Template.FindName("Popup", LayoutFontFamilyDropDown) is Popup popup)
            {
                popup.MouseLeave -= LayoutFontFamilyDropdown_DropDownMouseLeave;
            }
        }

        /// <summary>
        /// Writes the hovered family name straight to every cached frame without touching the
        /// cache, so RevertSelectedTextFrameFontFamily can restore the stored names afterwards.
        /// </summary>
        private void PreviewFontFamily(ComboBoxItem item)
        {
            if (item?.Content is FontFamily fontFamily)
            {
                // Preview selected text frame(s) with the hovered font family
                foreach (KeyValuePair<int, TextFrameAttributes> item2 in _selectedTextStylesCollection)
                {
                    UpdateTextFrameFontFamily(item2.Key, fontFamily.ToString());
                }
                _lastPreviewedFamily = item;
            }
        }

        /// <summary>
        /// Restores each frame from the cached attributes, that is, the family it had when the
        /// cache was last filled from the selection.
        /// </summary>
        private void RevertSelectedTextFrameFontFamily()
        {
            foreach (var item in _selectedTextStylesCollection)
            {
                // Revert changes to the selected text frame(s) 
                UpdateTextFrameFontFamily(item.Key, item.Value.FontFamily);
            }
        }

        private void LayoutFontFamilyDropdown_DropDownMouseLeave(object sender, MouseEventArgs e)
        {
            RevertSelectedTextFrameFontFamily();
            _lastPreviewedFamily = null;
        }

        /// <summary>
        /// Hover only previews when it moves onto a different item than the last one previewed.
        /// </summary>
        private void LayoutFontFamilyDropdown_OnMouseMove(object sender, MouseEventArgs e)
        {
            var item = sender as ComboBoxItem; // ie: family
            if (item != null && item != _lastPreviewedFamily)
            {
                PreviewFontFamily(item);
            }
        }

        /// <summary>
        /// The undo group is opened as the list opens, recording the frames before any preview, so
        /// a committed choice undoes back to the pre-open state.
        /// </summary>
        private void LayoutFontFamilyDropDown_OnDropDownOpened(object sender, EventArgs e)
        {
            _isTextStyleAttributeCommitted = false;
            BeginSaveUndoStateForChangeText();
        }

        /// <summary>
        /// Closing without a commit cancels the group and then reverts the previews; after a commit
        /// the group is kept and the flag is reset so the next open starts uncommitted.
        /// </summary>
        private void LayoutFontFamilyDropDown_OnDropDownClosed(object sender, EventArgs e)
        {
            EndSaveUndoStateForChangeFrame(!_isTextStyleAttributeCommitted);
            if (!_isTextStyleAttributeCommitted) // Reverts Font Family when dropdown is closed unless there's a selection made
            {
                RevertSelectedTextFrameFontFamily();
            }
            else
            {
                _isTextStyleAttributeCommitted = false;
            }
        }
        /// <summary>
        /// True when at least one selected text frame is cached; most undo and preview steps do
        /// nothing without it.
        /// </summary>
        private bool HaveSelectedTextStyles
        {
            get
            {
                return _selectedTextStylesCollection.Count > 0;
            }
        }
        /// <summary>
        /// Opens an undo group only once per size edit and only with text frames cached; called
        /// from both typing and dropdown opening, so whichever comes first opens the group.
        /// </summary>
        private void LayoutFontSizeEditStart()
        {
            if (HaveSelectedTextStyles && _fontSizeEditInProgress == false)
            {
                _fontSizeEditInProgress = true;
                _fontSizeChanged = false;
                BeginSaveUndoStateForChangeText();
            }
        }

        /// <summary>
        /// Cancels the group when _fontSizeChanged is false, so an edit that was reverted or never
        /// changed a size leaves no undo step.
        /// </summary>
        private void LayoutFontSizeEditEnd()
        {
            if (HaveSelectedTextStyles && _fontSizeEditInProgress == true)
            {
                _fontSizeEditInProgress = false;
                EndSaveUndoStateForChangeFrame(!_fontSizeChanged);
            }
        }

        /// <summary>
        /// The editable text box's own undo availability stands for "the user typed something";
        /// with no template or text box this gives false.
        /// </summary>
        private bool FontSizeCanUndo()
        {
            bool canUndo = false;
            TextBox textBox = GetFontSizeTextBox();
            if (textBox != null)
            {
                canUndo = textBox.CanUndo;
            }
            return canUndo;
        }

        /// <summary>
        /// PART_EditableTextBox is the standard template part of an editable ComboBox; the result
        /// is null until the template has been applied.
        /// </summary>
        private TextBox GetFontSizeTextBox()
        {
            TextBox textBox = null;
            if (((ComboBox)LayoutFontSizeDropDown)?.Template != null)
            {
                textBox = ((ComboBox)LayoutFontSizeDropDown).Template.FindName("PART_EditableTextBox", LayoutFontSizeDropDown) as TextBox;
            }
            return textBox;
        }

        /// <summary>
        /// Every parsable text change, typed or set from code while _ignoreChanges is false, starts
        /// or continues the edit group and applies the size without its own undo entry. Text that
        /// does not parse, such as an empty box or "12a", changes nothing.
        /// </summary>
        private void LayoutFontSizeDropDown_OnTextChanged(object sender, TextChangedEventArgs e)
        {
            if (_isInitialized && !_ignoreChanges)
            {
                int fontSize;
                if (int.TryParse(((ComboBox)LayoutFontSizeDropDown).Text, out fontSize))
                {
                    LayoutFontSizeEditStart();
                    var fontDefinition = (LabelFontDefinition)FontDefinition.Clone();
                    fontDefinition.FontSize = fontSize;
                    SetLayoutSelectedTextFontStyle(fontDefinition, TeltaTroConstants.ToolNameFontSize, false);
                    // The change counts only while the text box has undo history;
                    // LayoutFontSizeDropDown_OnLostFocus clears that history between edits.
                    _fontSizeChanged = FontSizeCanUndo();
                }
            }
        }

        /// <summary>
        /// The box is made unfocusable again so it does not hold keyboard focus after the dropdown
        /// closes, then focus goes back to the layout.
        /// </summary>
        private void LayoutFontSizeDropDown_OnDropDownClosed(object sender, EventArgs e)
        {
            LayoutFontSizeDropDown.Focusable = false;
            LayoutFontSizeEditEnd();
            _layoutControl?.Focus();
        }

        /// <summary>
        /// -1 stands for no size previewed yet; reset when the mouse leaves the popup.
        /// </summary>
        int _lastPreviewedSize = -1;
        /// <summary>
        /// With the dropdown open, walks up the visual tree from the element under the mouse until
        /// a ComboBoxItem is found, whose content is read as an int. Example: over the text inside
        /// the item for 14 with 12 last previewed, the walk reaches that item and 14 is previewed;
        /// over the same item again nothing is rewritten.
        /// </summary>
        private void LayoutFontSizeDropDown_OnPreviewMouseMove(object sender, MouseEventArgs e)
        {
            // Allow for keyboard and mouse input after mouse has moved over the control
            LayoutFontSizeDropDown.Focusable = true;
            if (HaveSelectedTextStyles)
            {
                // Find font size ComboBoxItem under the mouse (needed if not using corners of combo box)
                if (sender is ComboBox comboBox && comboBox.IsDropDownOpen)
                {
                    FrameworkElement elem = e.OriginalSource as FrameworkElement;
                    while (elem != null && VisualTreeHelper.GetParent(elem) != null)
                    {
                        elem = VisualTreeHelper.GetParent(elem) as FrameworkElement;
                        if (elem is ComboBoxItem item && (int)item.Content != _lastPreviewedSize)
                        {
                            PreviewFontSize(item);
                            break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Reverting resets _fontSizeChanged, so the following LayoutFontSizeEditEnd cancels the
        /// undo group and the hover leaves no undo step.
        /// </summary>
        private void LayoutFontSizeDropDown_DropDownMouseLeave(object sender, MouseEventArgs e)
        {
            _lastPreviewedSize = -1;
            if (HaveSelectedTextStyles)
            {
                RevertSelectedTextFrameFontSize(_selectedTextStylesCollection);
                LayoutFontSizeEditEnd();
            }
            _layoutControl?.Focus();
        }

        /// <summary>
        /// Catch font size keyboard editing
        /// </summary>
        private void LayoutFontSizeDropDown_OnKeyUp(object sender, KeyEventArgs e)
        {
            // Return applies the typed size and ends the edit. Escape restores each frame from the
            // snapshot taken when the dropdown opened and, when the merged snapshot has a size,
            // re-sends that size so the ribbon and core match it, then ends the edit. Other keys
            // are left to the text-changed handler.
            switch (e.Key)
            {
                case Key.Return:
                    // enter pressed -> apply new value
                    int newValue;
                    if (int.TryParse(((ComboBox)LayoutFontSizeDropDown).Text, out newValue))
                    {
                        var fontDefinition = (LabelFontDefinition)FontDefinition.Clone();
                        fontDefinition.FontSize = newValue;
                        SetLayoutSelectedTextFontStyle(fontDefinition, TeltaTroConstants.ToolNameFontSize, false);
                    }
                    LayoutFontSizeEditEnd();
                    break;
                case Key.Escape:
                    // escape pressed -> revert font size
                    if (_fontSizePreviewCache != null)
                    {
                        RevertSelectedTextFrameFontSize(_fontSizePreviewCache);
                        // Revert changes to the selected text frame(s) 
                        LabelFontDefinition revertedFontDefinition = TextFrameAttributesCollectionToFontDefinition(_fontSizePreviewCache);
                        if (revertedFontDefinition != null)
                        {
                            if (revertedFontDefinition.FontSize != null)
                            {
                                SetLayoutSelectedTextFontStyle(revertedFontDefinition, TeltaTroConstants.ToolNameFontSize, false);
                            }
                        }
                        // The snapshot is dropped, so a second Escape reverts nothing until the
                        // dropdown opens again.
                        _fontSizePreviewCache.Clear();
                        _fontSizePreviewCache = null;
                    }
                    LayoutFontSizeEditEnd();
                    break;
            }
        }

        /// <summary>
        /// The snapshot is a separate dictionary, so later replacement of entries in the live cache
        /// by selection or font events does not change what Escape restores.
        /// </summary>
        private void LayoutFontSizeDropDown_OnDropDownOpened(object sender, EventArgs e)
        {
            LayoutFontSizeDropDown.Focusable = true;
            LayoutFontSizeDropDown.Focus();
            if (HaveSelectedTextStyles)
            {
                _fontSizePreviewCache = new Dictionary<int, TextFrameAttributes>(_selectedTextStylesCollection);
                LayoutFontSizeEditStart();
            }
        }
        /// <summary>
        /// The popup is found by its template part name; leaving it reverts previewed sizes.
        /// Unloaded detaches the same handler.
        /// </summary>
        private void LayoutFontSizeDropDown_OnLoaded(object sender, RoutedEventArgs e)
        {
            if (((ComboBox)LayoutFontSizeDropDown).Template.FindName("Popup", LayoutFontSizeDropDown) is Popup popup)
            {
                popup.MouseLeave += LayoutFontSizeDropDown_DropDownMouseLeave;
            }
        }

        private void LayoutFontSizeDropDown_OnUnloaded(object sender, RoutedEventArgs e)
        {
            if (((ComboBox)LayoutFontSizeDropDown).Template.FindName("Popup", LayoutFontSizeDropDown) is Popup popup)
            {
                popup.MouseLeave -= LayoutFontSizeDropDown_DropDownMouseLeave;
            }
        }

        /// <summary>
        /// Setting UndoLimit clears the text box's undo history, so resetting it to its own value
        /// wipes history without changing the limit; FontSizeCanUndo then reports false until the
        /// next typing.
        /// </summary>
        private void LayoutFontSizeDropDown_OnLostFocus(object sender, RoutedEventArgs e)
        {
            TextBox textBox = GetFontSizeTextBox();
            if (textBox != null)
            {
                int undoLimit = textBox.UndoLimit;

                textBox.UndoLimit = 0;
                textBox.UndoLimit = undoLimit;
            }
            LayoutFontSizeEditEnd();
        }

        /// <summary>
        /// Marks the edit as changed so the undo group is kept unless a revert follows, then writes
        /// the hovered size to every cached frame without changing the cache.
        /// </summary>
        private void PreviewFontSize(ContentControl item)
        {
            if (item != null)
            {
                _fontSizeChanged = true;
                int size = (int)item.Content;
                //Preview selected text frame(s) with the hovered font size
                foreach (KeyValuePair<int, TextFrameAttributes> pair in _selectedTextStylesCollection)
                {
                    UpdateTextFrameFontSize(pair.Key, size);
                }
                _lastPreviewedSize = size;
            }
        }

        /// <summary>
        /// Writes each frame's stored size back from the given dictionary, either the live cache or
        /// the Escape snapshot, and clears _fontSizeChanged.
        /// </summary>
        private void RevertSelectedTextFrameFontSize(Dictionary<int, TextFrameAttributes> textStyles)
        {
            _fontSizeChanged = false;
            foreach (KeyValuePair<int, TextFrameAttributes> pair in textStyles)
            {
                // Revert changes to the selected text frame(s) 
                UpdateTextFrameFontSize(pair.Key, (int)pair.Value.Size);
            }
        }
        /// <summary>
        /// Starts from the first frame's definition and merges each following frame into it; how
        /// differing values combine is up to LabelFontDefinition.Merge. An empty collection gives a
        /// blank definition, never null. Example: one cached frame gives exactly its own
        /// definition.
        /// </summary>
        private static LabelFontDefinition TextFrameAttributesCollectionToFontDefinition(Dictionary<int, TextFrameAttributes> textStylesCollection)
        {
            LabelFontDefinition fontDefinition = null;
            if (textStylesCollection.Count > 0)
            {
                foreach (KeyValuePair<int, TextFrameAttributes> key in textStylesCollection)
                {
                    if (fontDefinition == null)
                    {
                        fontDefinition = TextFrameAttributesToFontDefinition(key.Value);
                    }
                    else
                    {
                        fontDefinition.Merge(TextFrameAttributesToFontDefinition(key.Value));
                    }
                }
            }
            else
            {
                fontDefinition = new LabelFontDefinition();
            }
            return fontDefinition;
        }
    
        /// <summary>
        /// Maps frame attributes onto ribbon font fields; the cast to int drops any fractional part
        /// of the stored size, and the opaque flag becomes IsHighlight.
        /// </summary>
        private static LabelFontDefinition TextFrameAttributesToFontDefinition(TextFrameAttributes attributes)
        {
            return new LabelFontDefinition
            {
                FontFamily = new FontFamily(attributes.FontFamily),
                FontSize = (int)attributes.Size,
                IsBold = attributes.Bold,
                IsItalics = attributes.Italic,
                FontColor = attributes.ForegroundColor,
                BackgroundColor = attributes.BackColor,
                IsUnderlined = attributes.Underline,
                IsShadow = attributes.Shadow,
                IsAllCaps = attributes.AllCaps,
                IsExpanded = attributes.Expanded,
                IsHalo = attributes.Halo,
                IsHighlight = attributes.Opaque
            };
        }

        /// <summary>
        /// Clearing first removes frames that are no longer selected; the refresh then adds the
        /// currently selected text frames.
        /// </summary>
        private void InitSelectedTextStylesCollection()
        {
            _selectedTextStylesCollection.Clear();
            RefreshTextStylesCollection();
        }

        /// <summary>
        /// Only text frames on the current page are cached, each keyed by its item number on that
        /// page; other selected frames are skipped. With no control or no canvas the cache stays as
        /// Init left it, empty.
        /// </summary>
        private void RefreshTextStylesCollection()
        {
            if (_layoutControl?.CurrentPageCanvas == null)
            {
                return;
            }
            if (_layoutControl.CurrentPageCanvas.SelectedItems.Count > 0)
            {
                foreach (DesignerItem item in _layoutControl.CurrentPageCanvas.SelectedItems.OfType<DesignerItem>())
                {
                    // The page index is read per item but is the same current page for all of
                    // them.
                    int pageIndex = _layoutControl.PageIndex;
                    int itemNum = _layoutControl.GetItemNum(item.Content as IFrame, pageIndex);
                    if (item.Content is TextFrameControl)
                    {
                        TextFrameAttributes newStyle = _layoutControl.GetFrameProperties(itemNum, pageIndex);
                        _selectedTextStylesCollection[itemNum] = newStyle;
                    }
                }
            }
        }

        /// <summary>
        /// Ignores events for other windows. With text frames selected the ribbon is rebuilt from
        /// them under _ignoreChanges, so writing the size box text does not push the size back to
        /// the frames; without text frames the session font is shown. Symbol and rotation displays
        /// refresh for every event.
        /// </summary>
        private void Events_LayoutSelectionChanged(object sender, IWindowInfo e)
        {
            if (e != null && _layoutControl != null && _layoutWindowId == e.WindowId)
            {
                /*
                 * no frame selected: no changes to _selectedTextStylesCollection, _fontDefinition, _fontSize, _bg, etc.
                 * 1 or more frames selected: less more to InitSelectedTextStylesCollection(), if selected frame(s) contains text,
                 *                            _selectedTextStylesCollection should contains with only text frame(s) and _fontDefinition
                 *                            be initalized with values from _selectedTextStylesCollection. If no text frame is
                 *                            selected, default values for the fontDefinition will be applied
                 */

                InitSelectedTextStylesCollection();
                if (HaveSelectedTextStyles)
                {
                    _ignoreChanges = true;
                    FontDefinition = TextFrameAttributesCollectionToFontDefinition(_selectedTextStylesCollection);
                    // The size box is only updated when the merged definition has a size;
                    // otherwise it keeps its previous text.
                    if ((int?)FontDefinition.FontSize != null)
                    {
                        ((ComboBox)LayoutFontSizeDropDown).Text = FontDefinition.FontSize.ToString();
                    }
                    CurrentTextAlignment = TextFrameAttributesCollectionToTextAlignment(_selectedTextStylesCollection);
                    CurrentLineSpacing = TextFrameAttributesCollectionToLineSpacing(_selectedTextStylesCollection); 
                    _ignoreChanges = false;
                }
                else
                {
                    SetSessionFont();
                }
            }
            UpdateSymbolStyles();
            UpdateRotateFrameComboBoxDisplayValue();
        }
        
        /// <summary>
        /// Keeps the cache and ribbon in step when a selected frame's text properties change
        /// elsewhere. The event's frame and page numbers are one-based and the cache is zero-based.
        /// Example: frame 3 on page 1 updates key 2 read from page index 0. Frames not in the cache
        /// are ignored.
        /// </summary>
        private void Events_LayoutTextFrameFontChanged(object sender, LayoutFrameChangedEventArgs e)
        {
            if (e != null && _layoutControl != null)
            {
                if (e.EventType == LayoutFrameEventType.FrameTextPropertiesChanged)
                {
                    int itemNum = e.FrameIndex - 1;
                    if (_selectedTextStylesCollection.ContainsKey(itemNum))
                    {
                        int pageIndex = e.LayoutPageNumber - 1;
                        _selectedTextStylesCollection[itemNum] = _layoutControl.GetFrameProperties(itemNum, pageIndex);
                        _ignoreChanges = true;
                        FontDefinition = TextFrameAttributesCollectionToFontDefinition(_selectedTextStylesCollection);
                        if ((int?)FontDefinition.FontSize != null)
                        {
                            ((ComboBox)LayoutFontSizeDropDown).Text = FontDefinition.FontSize.ToString();
                        }
                        _ignoreChanges = false;
                    }
                }
            }
        }

        /// <summary>
        /// Symbol property changes can alter both the effects shown and the angle, so both displays
        /// are refreshed.
        /// </summary>
        private void EventBroker_LayoutSymbolFramePropertiesChanged(object sender, FrameEventArgs args)
        {
            UpdateSymbolStyles();
            UpdateRotateFrameComboBoxDisplayValue();
        }

        /// <summary>
        /// Gets called when there's a text style selection change whether OR NOT the front window is not a layout window
        /// When a non-layout window is front, LayoutSelectionChanged event in LayoutControl is not raised.
        /// </summary>
        private void OnTextStyleSelectionChanged()
        {
            // Unlike Events_LayoutSelectionChanged, this path does not write the size box text; it
            // relies on FontDefinition's notification to update the ribbon.
            InitSelectedTextStylesCollection();
            if (HaveSelectedTextStyles)
            {                
                _ignoreChanges = true;
                FontDefinition = TextFrameAttributesCollectionToFontDefinition(_selectedTextStylesCollection);
                CurrentTextAlignment = TextFrameAttributesCollectionToTextAlignment(_selectedTextStylesCollection);
                CurrentLineSpacing = TextFrameAttributesCollectionToLineSpacing(_selectedTextStylesCollection); 
                _ignoreChanges = false;
            }
            else
            {
                SetSessionFont();
            }
        }

        /// <summary>
        /// This and the following three helpers write one attribute to one frame on the control's
        /// current page and do nothing without a control; callers pass cache keys, which were taken
        /// from that same page.
        /// </summary>
        private void UpdateTextFrameFontSize(int frameId, int fontSize)
        {
            if (_layoutControl == null)
            {
                return;
            }
            int pageNumber = _layoutControl.PageIndex; 
            _layoutControl.UpdateFontSize(frameId, pageNumber, fontSize);
        }

        private void UpdateTextFrameFontFamily(int frameId, string fontFamily)
        {
            if (_layoutControl == null)
            {
                return;
            }
            int pageNumber = _layoutControl.PageIndex;
            _layoutControl.UpdateFontFamily(frameId, pageNumber, fontFamily);
        }

        private void UpdateTextFrameFontForegroundColor(int frameId, Color color)
        {
            if (_layoutControl != null)
            {
                int pageNumber = _layoutControl.PageIndex;
                _layoutControl.UpdateTextFrameFontColor(frameId, pageNumber, color);
            }
        }

        private void UpdateTextFrameBackgroundColor(int frameId, Color color)
        {
            if (_layoutControl != null)
            {
                int pageNumber = _layoutControl.PageIndex;
                _layoutControl.UpdateTextFrameBackColor(frameId, pageNumber, color);
            }
        }

        /// <summary>
        /// A picked color is sent without its own undo entry, since the palette's undo group
        /// records it, and is marked committed so closing the palette keeps it.
        /// </summary>
        private void FontColorPicker_OnSelectedColorChanged(object sender, EventArgs e)
        {
            var colorPicker = sender as ColorPaletteSplitButton;
            if (colorPicker != null)
            {
                if (!_ignoreChanges && _isInitialized)
                {
                    var fontDefinition = (LabelFontDefinition)FontDefinition.Clone();
                    fontDefinition.FontColor = colorPicker.SelectedColor;
                    
                    SetLayoutSelectedTextFontStyle(fontDefinition, TeltaTroConstants.ToolNameFontFgColor, false);
                    _isTextStyleAttributeCommitted = true;
                }
            }
        }

        /// <summary>
        /// Hovering a swatch previews its color on every cached frame.
        /// </summary>
        private void FontColorPicker_OnMouseOverColorChanged(object sender, EventArgs e)
        {
            PreviewFontForegroundColor(sender as ColorPaletteSplitButton);
        }

        /// <summary>
        /// Attached to the palette popup in FontColorPicker_OnLoaded; leaving it restores the
        /// cached colors.
        /// </summary>
        private void FontColorPicker_OnMouseLeave(object sender, MouseEventArgs e)
        {
            RevertSelectedTextFrameFontForegroundColor();
        }

        /// <summary>
        /// As with the font family list, the undo group is opened before any preview.
        /// </summary>
        private void FontColorPicker_OnColorPaletteOpen(object sender, EventArgs e)
        {
            _isTextStyleAttributeCommitted = false;
            BeginSaveUndoStateForChangeText();
        }

        /// <summary>
        /// Without a commit the group is cancelled and previews reverted; after one the flag is
        /// reset for the next open.
        /// </summary>
        private void FontColorPicker_OnColorPaletteClosed(object sender, EventArgs e)
        {
            EndSaveUndoStateForChangeFrame(!_isTextStyleAttributeCommitted);
            if (!_isTextStyleAttributeCommitted) // Reverts Font Foreground Color when ColorPalette is closed unless there's a selection made
            {
                RevertSelectedTextFrameFontForegroundColor();
            }
            else
            {
                _isTextStyleAttributeCommitted = false;
            }
        }
        
        /// <summary>
        /// Restores each frame's foreground color from the cache.
        /// </summary>
        private void RevertSelectedTextFrameFontForegroundColor()
        {
            foreach (var item in _selectedTextStylesCollection)
            {
                // Revert changes to the selected text frame(s) 
                UpdateTextFrameFontForegroundColor(item.Key, item.Value.ForegroundColor);
            }
        }

        /// <summary>
        /// Writes the hovered color to each cached frame without changing the cache.
        /// </summary>
        private void PreviewFontForegroundColor(ColorPaletteSplitButton colorButton)
        {
            if (colorButton != null)
            {
                // Preview selected text frame(s) with the hovered color
                foreach (KeyValuePair<int, TextFrameAttributes> item in _selectedTextStylesCollection)
                {
                    UpdateTextFrameFontForegroundColor(item.Key, colorButton.MouseOverColor);
                }
            }
        }

        /// <summary>
        /// PART_Popup is the palette's popup template part; Unloaded detaches the same handler.
        /// </summary>
        private void FontColorPicker_OnLoaded(object sender, RoutedEventArgs e)
        {
            if (FontColorPicker.Template.FindName("PART_Popup", FontColorPicker) is Popup popup)
            {
                popup.MouseLeave += FontColorPicker_OnMouseLeave;
            }
        }

        private void FontColorPicker_OnUnloaded(object sender, RoutedEventArgs e)
        {
            if (FontColorPicker.Template.FindName("PART_Popup", FontColorPicker) is Popup popup)
            {
                popup.MouseLeave -= FontColorPicker_OnMouseLeave;
            }
        }
 
        /// <summary>
        /// Same commit pattern as the font color picker. The halo and highlight states are taken
        /// from the toggle buttons rather than from FontDefinition, so the definition sent matches
        /// what the ribbon shows.
        /// </summary>
        private void BackgroundColorPicker_OnSelectedColorChanged(object sender, EventArgs e)
        {
            var colorPicker = sender as ColorPaletteSplitButton;
            if (colorPicker != null)
            {
                if (!_ignoreChanges && _isInitialized)
                {
                    var fontDefinition = (LabelFontDefinition)FontDefinition.Clone();
                    fontDefinition.BackgroundColor = colorPicker.SelectedColor;

                    fontDefinition.IsHalo = LayoutHaloButton.IsSelected;
                    fontDefinition.IsHighlight = LayoutHighlightButton.IsSelected;

                    SetLayoutSelectedTextFontStyle(fontDefinition, TeltaTroConstants.ToolNameFontBgColor, false);
                    _isTextStyleAttributeCommitted = true;
                }
            }
        }

        /// <summary>
        /// Hovering previews the background color on every cached frame.
        /// </summary>
        private void BackgroundColorPicker_OnMouseOverColorChanged(object sender, EventArgs e)
        {
            PreviewBackgroundColor(sender as ColorPaletteSplitButton);
        }

        private void BackgroundColorPicker_OnMouseLeave(object sender, MouseEventArgs e)
        {
            RevertSelectedTextFrameBackgroundColor();
        }

        /// <summary>
        /// Opens the undo group before any background preview.
        /// </summary>
        private void BackgroundColorPicker_OnColorPaletteOpen(object sender, EventArgs e)
        {
            _isTextStyleAttributeCommitted = false;
            BeginSaveUndoStateForChangeText();
        }

        /// <summary>
        /// Without a commit the group is cancelled and previews reverted; after one the flag is
        /// reset.
        /// </summary>
        private void BackgroundColorPicker_OnColorPaletteClosed(object sender, EventArgs e)
        {
            EndSaveUndoStateForChangeFrame(!_isTextStyleAttributeCommitted);
            if (!_isTextStyleAttributeCommitted) // Reverts Font Background Color when ColorPalette is closed unless there's a selection made
            {
                RevertSelectedTextFrameBackgroundColor();
            }
            else
            {
                _isTextStyleAttributeCommitted = false;
            }
        }

        /// <summary>
        /// Restores each frame's background color from the cache.
        /// </summary>
        private void RevertSelectedTextFrameBackgroundColor()
        {
            foreach (var item in _selectedTextStylesCollection)
            {
                // Revert changes to the selected text frame(s) 
                UpdateTextFrameBackgroundColor(item.Key, item.Value.BackColor);
            }
        }

        /// <summary>
        /// Writes the hovered background color to each cached frame without changing the cache.
        /// </summary>
        private void PreviewBackgroundColor(ColorPaletteSplitButton colorButton)
        {
            if (colorButton != null)
            {
                // Preview selected text frame(s) with the hovered color
                foreach (KeyValuePair<int, TextFrameAttributes> item in _selectedTextStylesCollection)
                {
                    UpdateTextFrameBackgroundColor(item.Key, colorButton.MouseOverColor);
                }
            }
        }

        /// <summary>
        /// Leaving the background palette's popup reverts previews; Unloaded detaches the handler.
        /// </summary>
        private void BackgroundColorPicker_OnLoaded(object sender, RoutedEventArgs e)
        {
            if (BackgroundColorPicker.Template.FindName("PART_Popup", BackgroundColorPicker) is Popup popup)
            {
                popup.MouseLeave += BackgroundColorPicker_OnMouseLeave;
            }
        }

        private void BackgroundColorPicker_OnUnloaded(object sender, RoutedEventArgs e)
        {
            if (BackgroundColorPicker.Template.FindName("PART_Popup", BackgroundColorPicker) is Popup popup)
            {
                popup.MouseLeave -= BackgroundColorPicker_OnMouseLeave;
            }
        }

        /// <summary>
        /// Text that does not parse leaves frames untouched. Property-changing events are raised
        /// for rotatable non-symbol frames before symbol frames get the new angle, the end event
        /// follows, and only then does ExecuteRotateFrame rotate and render all selected frames,
        /// symbols included.
        /// </summary>
        private void LayoutRotateFrame_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (_layoutControl != null)
            {
                if (SelectedRotationAngle != null)
                {
                    double val;
                    if (!double.TryParse(SelectedRotationAngle, out val))
                        return;
                    _layoutControl.CurrentPageCanvas?.RaisePropertyChangingEventsForSelection(DesignerCanvasPropertyChangingType.FrameRotate, i =>
                    {
                        return i.HasRotatableContent && !(i.Content is SymbolFrameControl);
                    }, false);

                    // Update symbol frame(s) selected: EfficientFonts and EnhancedVectors
                    _layoutControl.UpdateSelectedSymbols(val, false);
                    _layoutControl.CurrentPageCanvas?.RaiseSelectionPropertyChangeEndEvent();

                    // Update Frame(s) selected: Renders all frames including symbol frame(s)
                    _layoutControl.ExecuteRotateFrame(val);
                }
            }
        }

        /// <summary>
        /// Accepts null, meaning mixed or unsupported angles shown as empty, or a parsable number.
        /// Text that does not parse is not stored, but PropertyChanged still fires, so the bound
        /// box reads the old value back.
        /// </summary>
        public string SelectedRotationAngle
        {
            get { return _selectedRotationAngle; }
            set
            {
                if (_selectedRotationAngle == value)
                {
                    return;
                }
                if (value != null)
                {
                    double val;
                    var res = double.TryParse(value, out val);
                    if (res == true)
                    {
                        _selectedRotationAngle = value;
                    }
                }
                else
                {
                    _selectedRotationAngle = value;
                }
                OnPropertyChanged("SelectedRotationAngle");
            }
        }

        /// <summary>
        /// Reads only the first selected symbol and builds a font or vector pattern from its
        /// properties; the SymbolBackgroundEffectsInfo setter skips notifications when nothing
        /// differs. Nothing changes when no symbol frame is selected.
        /// </summary>
        private void UpdateSymbolStyles()
        {
            if (_layoutControl != null && _layoutControl.IsSymbolFrameSelected)
            {
                var symbolFrame = _layoutControl.GetSelectedSymbols()[0].Content as ISymbolFrameControl;
                if (symbolFrame != null)
                {
                    if (symbolFrame.Properties != null)
                    {
                        switch (symbolFrame.Properties.Type)
                        {
                            case SymbolProperties.SymbolType.EfficientFonts:
                                var ttfSymbolFrameProperties = symbolFrame.Properties as TTFSymbolProperties;
                                if (ttfSymbolFrameProperties != null)
                                {
                                    var ttfSymbolPatternInfo = new TTFSymbolPatternInfo(ttfSymbolFrameProperties.Background, ttfSymbolFrameProperties.SymbolInfo.Shadow, ttfSymbolFrameProperties.SymbolInfo.Bold);
                                    SymbolBackgroundEffectsInfo = ttfSymbolPatternInfo;
                                }
                                break;
                            case SymbolProperties.SymbolType.EnhancedVector:
                                var customSymbolProperties = symbolFrame.Properties as EFFSymbolProperties;
                                if (customSymbolProperties != null)
                                {
                                    var customSymbolPatternInfo = new CustomSymbolPatternInfo(customSymbolProperties.ShowBackground, customSymbolProperties.ApplyColor, customSymbolProperties.RenderNativeSize, customSymbolProperties.Extended);
                                    SymbolBackgroundEffectsInfo = customSymbolPatternInfo;
                                }
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns true with the common angle when every selected item is rotatable or a font
        /// symbol and all angles match within DoublesEqual. Any other item, or any vector symbol,
        /// gives false. Example: two frames at 90 and a font symbol at 90 give true with 90; 90 and
        /// 45 give false; an empty selection gives false.
        /// </summary>
        private bool IsRotationAnglesSame(ref double rotationAngle)
        {
            if (_layoutControl != null)
            {
                List<DesignerItem> selectedItemsList = _layoutControl.GetAllSelectedItems();
                if (selectedItemsList.Count == 0)
                    return false;

                bool differentAnglePresence = false;
                bool rotationAnglesConfigured = false;
                foreach (DesignerItem item in selectedItemsList)
                {
                    bool isRotatableControl = item.HasRotatableContent;
                    var symbolFrame = item.Content as ISymbolFrameControl;
                    if (symbolFrame != null || isRotatableControl)
                    {
                        double val = 0.0;
                        if (symbolFrame != null)
                        {
                            var ttfSymbolFrameProperties = symbolFrame.Properties as TTFSymbolProperties;
                            if (ttfSymbolFrameProperties != null && ttfSymbolFrameProperties.Type == SymbolProperties.SymbolType.EfficientFonts)
                            {
                                val = ttfSymbolFrameProperties.Angle;
                            }
                            else
                            {
                                // Only EfficientFont symbol supports angle attribute
                                return false;
                            }
                        }
                        // When an item is both a symbol and rotatable, its item rotation angle
                        // replaces the symbol's angle.
                        if (isRotatableControl)
                        {
                            val = item.RotationAngle;
                        }
                        if (!rotationAnglesConfigured)
                        {
                            rotationAngle = val;
                            rotationAnglesConfigured = true;
                            continue;
                        }
                        else
                        {
                            if (WpfHelper.DoublesEqual(val, rotationAngle))
                            {
                                continue;
                            }
                            else
                            {
                                differentAnglePresence = true;
                                break;
                            }
                        }
                    }
                    else
                    {
                        // If non rotatable components are present in selection, consider angles not to be same
                        return false;
                    }
                }
                return (rotationAnglesConfigured && !differentAnglePresence);
            }
            return false;
        }

        /// <summary>
        /// A mixed or unsupported selection shows an empty box; without a control the box is left
        /// as it is.
        /// </summary>
        private void UpdateRotateFrameComboBoxDisplayValue()
        {
            if (_layoutControl != null)
            {
                double angle = 0.0;
                if (IsRotationAnglesSame(ref angle))
                {
                    SetRotateComboBoxDisplayValue(angle);
                }
                else
                {
                    SelectedRotationAngle = null;
                }
            }
        }

        //
        //### Update the rotation value displayed for each layout item selected
        //     [2] For symbols, update same angle only when layout items selected are ONLY: 
        //                     (a) Symbols (ii) Combination of symbols and frames with 'Rotatble' property
        //     [3] For remaining layout items, except symbols, update RotationAngle property irrespecive combinations
        //         of selection
        //### 
        private void SetRotateComboBoxDisplayValue(double angle)
        {
            // The handler is detached while the index is set, so showing the current angle does
            // not rotate the frames again. Example: 90 matches index 2. The list lookup uses exact
            // equality, so 90.0001 matches nothing and the box is cleared.
            LayoutRotateFrame.SelectionChanged -= LayoutRotateFrame_OnSelectionChanged;
            var w = from item in RotationAngles select (double.Parse(item));
            List<double> list = w.ToList<double>();
            if (list.Contains(angle))
            {
                LayoutRotateFrame.SelectedIndex = list.IndexOf(angle);
            }
            else
            {
                SelectedRotationAngle = null;
            }
            LayoutRotateFrame.SelectionChanged += LayoutRotateFrame_OnSelectionChanged;
        }

        /// <summary>
        /// Unsubscribing has to come first because it needs the old reference, which the next step
        /// drops.
        /// </summary>
        private void ClearLayoutControlReference()
        {
            UnsubscribeFromLayoutControlFrameAngleChanged();
            LayoutControl = null;
            // To disable rotate button when there is no front layout/did not rotatble control selected
            LayoutFrameRotationStackPanel.IsEnabled = false;
        }

        /// <summary>
        /// Angle changes on the bound control refresh the rotation box; ClearLayoutControlReference
        /// removes the handler before the control is replaced.
        /// </summary>
        private void SubscribeToLayoutControlFrameAngleChanged()
        {
            if (_layoutControl != null)
            {
                _layoutControl.FrameAngleChanged += LayoutControl_OnFrameAngleChanged;
            }
        }

        private void UnsubscribeFromLayoutControlFrameAngleChanged()
        {
            if (_layoutControl != null)
            {
                _layoutControl.FrameAngleChanged -= LayoutControl_OnFrameAngleChanged;
            }
        }

        /// <summary>
        /// Refreshes the rotation box whenever a frame's angle changes on the bound control.
        /// </summary>
        private void LayoutControl_OnFrameAngleChanged(object sender, DesignerItem item)
        {
            if (_layoutControl != null && item != null)
            {
                UpdateRotateFrameComboBoxDisplayValue();
            }
        }

        /// <summary>
        /// Rebuilds every ribbon binding against the current control, each call replacing earlier
        /// bindings; it runs under _ignoreChanges so values pushed by the new bindings do not send
        /// styles back to the frames. Without a control the layout-specific buttons are disabled.
        /// </summary>
        private void UpdateForLayoutControl()
        {
            _ignoreChanges = true;
            if (_layoutControl != null)
            {
                _layoutControl.UpdateGridSizeMenu();

                ToggleSmartGuidesItem.SetBinding(MenuItem.IsCheckedProperty, new Binding { Source = _layoutControl, Path = new PropertyPath("EnableSmartGuides") });
                SnapToGridButton.SetBinding(MenuItem.IsCheckedProperty, new Binding { Source = _layoutControl, Path = new PropertyPath("SnapToGrid") });
                LayoutGridLinesButton.SetBinding(MenuItem.IsCheckedProperty, new Binding { Source = _layoutControl, Path = new PropertyPath("GridLinesVisible") });
                TextJustifyLeftButton.SetBinding(RibbonButton.IsSelectedProperty, new Binding { Source = this, Path = new PropertyPath("CurrentTextAlignment"), Converter = new TextAlignmentToBoolConverter(), ConverterParameter = TextAlignment.Left });
                TextJustifyCenterButton.SetBinding(RibbonButton.IsSelectedProperty, new Binding { Source = this, Path = new PropertyPath("CurrentTextAlignment"), Converter = new TextAlignmentToBoolConverter(), ConverterParameter = TextAlignment.Center });
                TextJustifyRightButton.SetBinding(RibbonButton.IsSelectedProperty, new Binding { Source = this, Path = new PropertyPath("CurrentTextAlignment"), Converter = new TextAlignmentToBoolConverter(), ConverterParameter = TextAlignment.Right });
                LayoutPanButton.SetBinding(RibbonButton.IsSelectedProperty, new Binding { Source = _layoutControl, Path = new PropertyPath("SelectedTool"), Converter = new SelectedLayoutToolToBoolConverter(), ConverterParameter = DesignerCanvas.Tool.Pan });
                LayoutZoomOutButton.SetBinding(RibbonButton.IsSelectedProperty, new Binding { Source = _layoutControl, Path = new PropertyPath("SelectedTool"), Converter = new SelectedLayoutToolToBoolConverter(), ConverterParameter = DesignerCanvas.Tool.Zoom });
                LayoutZoomInButton.SetBinding(RibbonButton.IsSelectedProperty, new Binding { Source = _layoutControl, Path = new PropertyPath("SelectedTool"), Converter = new SelectedLayoutToolToBoolConverter(), ConverterParameter = DesignerCanvas.Tool.ZoomIn });
                LayoutSelectButton.SetBinding(RibbonButton.IsSelectedProperty, new Binding { Source = _layoutControl, Path = new PropertyPath("SelectedTool"), Converter = new SelectedLayoutToolToBoolConverter(), ConverterParameter = DesignerCanvas.Tool.Select });
                LayoutSymbolStylesButton.SetBinding(UIElement.IsEnabledProperty, new Binding { Source = _layoutControl, Path = new PropertyPath("IsSymbolFrameSelected"), Converter = new IfLicensedConverter(), ConverterParameter = TeltaTroConstants.LayoutStyleControls });

                // The background color picker is enabled by a converter over EnableLayoutControls
                // and the halo and highlight toggle states, with the style license group as its
                // parameter.
                MultiBinding highlightHaloSelectableBinding = new MultiBinding();
                highlightHaloSelectableBinding.Converter = new HaloHighlightToBoolConverter();
                highlightHaloSelectableBinding.ConverterParameter = TeltaTroConstants.LayoutStyleControls;
                highlightHaloSelectableBinding.Bindings.Add(new Binding("EnableLayoutControls")
                {
                    Source = this
                });

                highlightHaloSelectableBinding.Bindings.Add(new Binding("IsSelected")
                {
                    Source = LayoutHaloButton

                });

                highlightHaloSelectableBinding.Bindings.Add(new Binding("IsSelected")
                {
                    Source = LayoutHighlightButton

                });
                highlightHaloSelectableBinding.NotifyOnSourceUpdated = true;
                BackgroundColorPicker.SetBinding(UIElement.IsEnabledProperty, highlightHaloSelectableBinding);

                LineSpacingSingleItem.SetBinding(MenuItem.IsCheckedProperty, new Binding { Mode = BindingMode.OneWay, Source = this, Path = new PropertyPath("CurrentLineSpacing"), Converter = new LineSpacingToBoolConverter(), ConverterParameter = TeltaTro.MelsaNex.Controls.LineSpacing.Single });
                LineSpacingOnePointFiveItem.SetBinding(MenuItem.IsCheckedProperty, new Binding { Mode = BindingMode.OneWay, Source = this, Path = new PropertyPath("CurrentLineSpacing"), Converter = new LineSpacingToBoolConverter(), ConverterParameter = TeltaTro.MelsaNex.Controls.LineSpacing.OnePointFive });
                LineSpacingDoubleItem.SetBinding(MenuItem.IsCheckedProperty, new Binding { Mode = BindingMode.OneWay, Source = this, Path = new PropertyPath("CurrentLineSpacing"), Converter = new LineSpacingToBoolConverter(), ConverterParameter = TeltaTro.MelsaNex.Controls.LineSpacing.Double });
                // The rotation panel is enabled only while the control reports that only rotatable
                // frames are selected and the frame style group is licensed.
                LayoutFrameRotationStackPanel.SetBinding(UIElement.IsEnabledProperty, new Binding()
                {
                    Source = _layoutControl,
                    TargetNullValue = "False",
                    Path = new PropertyPath("IsOnlyRotatableFramesSelected"),
                    Converter = new IfLicensedConverter(),
                    ConverterParameter = TeltaTroConstants.LayoutFrameStyleControls
                });

                // LayoutGridControlGroup and LayoutGuidelineControlGroup are not licensed individually in MI Pro. They are grouped.
                // In MI since Pro, if LayoutControls group is licensed, then grid and guidelines control is enabled too and works the same as MI Pro
                SnapToGridButton.IsEnabled = true;
                LayoutGridLinesButton.IsEnabled = true;

                VerticalGuidelineButton.IsEnabled = true;
                HorizontalGuidelineButton.IsEnabled = true;
                DisableGuidelinesButton.IsEnabled = true;
                RemoveGuidelinesButton.IsEnabled = true;
                // The guide and grid license decides whether the shared EnableLayoutControls flag
                // is raised.
                if (CommandController.IsUIControlLicensed(ConstantsC.LayoutGuideAndGridControls(), false))
                {
                    EnableLayoutControls = true;
                }
                OnPropertyChanged("LayoutControl");
            }
            else
            {
                // Without a control every layout-specific button is disabled and the flag lowered.
                LayoutFrameRotationStackPanel.IsEnabled = false;
                LayoutSymbolStylesButton.IsEnabled = false;
                SnapToGridButton.IsEnabled = false;
                LayoutGridLinesButton.IsEnabled = false;
                VerticalGuidelineButton.IsEnabled = false;
                HorizontalGuidelineButton.IsEnabled = false;
                DisableGuidelinesButton.IsEnabled = false;
                RemoveGuidelinesButton.IsEnabled = false;
                EnableLayoutControls = false;
                OnPropertyChanged("LayoutControl");
            }
            _ignoreChanges = false;
        }

        /// <summary>
        /// Asks the core for the front window through a MapBasic expression and succeeds only when
        /// that id names a layout window; windowId stays int.MinValue otherwise. It also fails with
        /// no controller, no application, or while the application is closing.
        /// </summary>
        private static bool ValidateCommandController(out int windowId)
        {
            bool val = false;
            windowId = int.MinValue;
            if (CommandController != null)
            {
                if (TeltaTroApplication.Instance != null && TeltaTroApplication.Instance._integratedMappingApplication != null && !TeltaTroApplication.Instance._integratedMappingApplication.IsApplicationClosing)
                {
                    string frontWindowId = CommandController.EvalMapBasicCommand("frontwindow()", false, true, null);
                    if (!string.IsNullOrEmpty(frontWindowId))
                    {
                        var id = int.Parse(frontWindowId);
                        IWindowInfo linfo = TeltaTroApplication.Instance.Windows.FromId(id);
                        if (linfo != null && linfo.WindowType == WindowType.ComposerView) // Layout
                        {
                            windowId = id;
                            val = true;
                        }
                    }
                }
            }
            return val;
        }

        /// <summary>
        /// Used by floating tabs: binds to the given window's control, rebuilds the ribbon bindings
        /// and loads the text state from that control's selection.
        /// </summary>
        private void InitLayoutControl(int layoutWindowId)
        {
            ClearLayoutControlReference();
            ILayoutCommand layoutCommand = CommandController.LayoutCommand(layoutWindowId);
            if (layoutCommand != null)
            {
                _layoutWindowId = layoutWindowId;
                LayoutControl = layoutCommand as TeltaTro.MelsaNex.Controls.Layout.LayoutControl;
                SubscribeToLayoutControlFrameAngleChanged();
            }
            UpdateForLayoutControl();
            OnTextStyleSelectionChanged();
        }

        /// <summary>
        /// Fills _fontDefinition in place for the front layout window and raises no notification;
        /// SetSessionFont raises it afterwards.
        /// </summary>
        private bool GetLayoutSelectedTextFontStyle()
        {
            bool ret = false;
            int layoutWindowId;
            if (ValidateCommandController(out layoutWindowId))
            {
                ret = GetLayoutSelectedTextFontStyle(layoutWindowId);
            }
            return ret;
        }

        /// <summary>
        /// Returns false only when the controller does not implement ICoreController.
        /// </summary>
        private bool GetLayoutSelectedTextFontStyle(int windowId)
        {
            bool ret = false;
            if (CommandController is ICoreController imb)
            {
                imb.GetLayoutSelectedTextFontStyle(_fontDefinition, windowId);
                ret = true;
            }
            return ret;
        }

        /// <summary>
        /// Always targets the core's front layout window, not the window of _layoutControl, and
        /// does nothing when the front window is not a layout.
        /// </summary>
        private static void SetLayoutSelectedTextFontStyle(LabelFontDefinition obj, int toolName, bool addToUndoStack = true)
        {
            int layoutWindowId;
            if (ValidateCommandController(out layoutWindowId))
            {
                if (CommandController is ICoreController imb)
                {
                    imb.SetLayoutSelectedTextFontStyle(obj, layoutWindowId, toolName, addToUndoStack);
                }
            }
        }

        /// <summary>
        /// Same front-window rule as SetLayoutSelectedTextFontStyle.
        /// </summary>
        private static void RaiseLayoutDesignerTextStyleChanged()
        {
            int layoutWindowId;
            if (ValidateCommandController(out layoutWindowId))
            {
                if (CommandController is ICoreController imb)
                {
                    imb.RaiseLayoutDesignerTextStyleChanged(layoutWindowId);
                }
            }
        }

        /// <summary>
        /// Used when no text frame is selected: loads the core's current font into _fontDefinition,
        /// announces it, restores the session alignment and spacing, and passes them to the
        /// control's text frame settings. Nothing changes when the front window is not a layout.
        /// </summary>
        private void SetSessionFont()
        {
            if (GetLayoutSelectedTextFontStyle())
            {
                _ignoreChanges = true;
                OnPropertyChanged("FontDefinition");
                CurrentTextAlignment = SessionTextAlignment;
                CurrentLineSpacing = SessionLineSpacing;
                if (_layoutControl != null)
                {
                    _layoutControl.TextFrameAlignment = CurrentTextAlignment;
                    _layoutControl.TextLineSpacing = CurrentLineSpacing;
                }
                _ignoreChanges = false;
            }
        }

        /// <summary>
        /// Each tuple holds a name, a caption used as header and tooltip, a command tag, and
        /// whether it is an existing frame. Items without that flag go to the first collection;
        /// frame items go to the second only while a control exists. All items share one license
        /// binding, and empty groups are hidden afterwards.
        /// </summary>
        private void UpdateItemSource(IList collection, IList frameCollection, RoutedEventHandler clickHandler, LayoutControl.FrameType frameType)
        {
            List<Tuple<string, string, string, bool>> mapItems = new List<Tuple<string, string, string, bool>>();
            _layoutControl?.GetLayoutItems(mapItems, frameType, "MapMenuItem");
            collection.Clear();
            frameCollection.Clear();
            Binding activeLicenseBinding = new Binding()
            {
                Source = (frameType == LayoutControl.FrameType.Browser) ? TeltaTro.Commands.LayoutCommands.AddBrowserFrame : TeltaTro.Commands.LayoutCommands.AddMapFrame,
                Path = new PropertyPath("IsLicensed")
            };

            foreach (var item in mapItems)
            {
                RibbonMenuItem btnItem = new RibbonMenuItem
                {
                    Header = item.Item2,
                    ToolTip = item.Item2,
                    Margin = new Thickness(0, 0, 0, 3),
                    Tag = item.Item3,
                    IconBarEnabled = true
                };
                btnItem.Click += clickHandler;

                Image img = MapAddBtn_AddList_GetImage(item.Item4, frameType);
                btnItem.Icon = img;
                btnItem.Name = item.Item1;

                btnItem.SetBinding(UIElement.IsEnabledProperty, activeLicenseBinding);
                if (!item.Item4)
                {
                    collection.Add(btnItem);
                }
                else
                {
                    if (_layoutControl != null)
                    {
                        frameCollection.Add(btnItem);
                    }
                }
            }
            ToggleVisibility(frameType);
        }

        /// <summary>
        /// Errors while reading aliases are shown in a message box and leave the menu empty. Each
        /// alias name is used as header and command tag and converted into a valid control name; a
        /// failure to add one item is shown without stopping the rest. The controller reports its
        /// errors afterwards.
        /// </summary>
        private void UpdateAliasItemSource(IList collection, RoutedEventHandler clickHandler)
        {
            AliasDictionary list = null; ;
           
            try
            {
                list = SmartTextEvaluator.Instance.GetUserSmartTextAliases(_layoutControl?.Controller);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                list = null;
            }

            collection.Clear();
            if (list == null)
            {
                return;
            }

            foreach (Alias item in list)
            {
                RibbonMenuItem btnItem = new RibbonMenuItem
                {
                    Header = item.Name,
                    ToolTip = item.Description,
                    Margin = new Thickness(0, 0, 0, 3),
                    Tag = item.Name,
                    IconBarEnabled = true
                };

                btnItem.Click += clickHandler;

                Image img = new Image()
                {
                    Source = new BitmapImage(new Uri("pack://application:,,,/TeltaTro.StyleResources;component/Images/Layout/smart-text-icon-16px.png", UriKind.RelativeOrAbsolute))
                };

                btnItem.Icon = img;
                btnItem.Name = TeltaTroExtensibilityImpl.GetControlValidName(item.Name);
                try
                {
                    collection.Add(btnItem);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }

            _layoutControl?.Controller?.ReportErrors(true);
        }

        /// <summary>
        /// Hides each group whose collection came out empty, so an empty heading is not shown.
        /// </summary>
        private void ToggleVisibility(LayoutControl.FrameType frameType)
        {
            switch (frameType)
            {
                case LayoutControl.FrameType.MapFrame:
                    MapsMenuGroup.Visibility = MapsMenuGroup.Items.Count == 0 ? Visibility.Collapsed : Visibility.Visible;
                    MapFramesMenuGroup.Visibility = MapFramesMenuGroup.Items.Count == 0 ? Visibility.Collapsed : Visibility.Visible;
                    break;
                case LayoutControl.FrameType.Browser:
                    BrowserMenuGroup.Visibility = BrowserMenuGroup.Items.Count == 0 ? Visibility.Collapsed : Visibility.Visible;
                    BrowserFramesMenuGroup.Visibility = BrowserFramesMenuGroup.Items.Count == 0 ? Visibility.Collapsed : Visibility.Visible;
                    break;
            }
        }

        /// <summary>
        /// The flag picks the active icon for existing frames and the plain one for new windows;
        /// any failure while loading gives a null icon rather than an exception.
        /// </summary>
        private static Image MapAddBtn_AddList_GetImage(bool isFrame, LayoutControl.FrameType frameType)
        {
            Image img = null;
            try
            {
                switch (frameType)
                {
                    case LayoutControl.FrameType.MapFrame:
                        if (!isFrame)
                        {
                            img = new Image()
                            {
                                Source = new BitmapImage(new Uri("pack://application:,,,/TeltaTro.StyleResources;component/Images/Layout/newMap_16x16.png", UriKind.RelativeOrAbsolute))
                            };
                        }
                        else
                        {
                            img = new Image()
                            {
                                Source = new BitmapImage(new Uri("pack://application:,,,/TeltaTro.StyleResources;component/Images/Layout/newMapActive_16x16.png", UriKind.RelativeOrAbsolute))
                            };
                        }
                        break;
                    case LayoutControl.FrameType.Browser:
                        if (!isFrame)
                        {
                            img = new Image()
                            {
                                Source = new BitmapImage(new Uri("pack://application:,,,/TeltaTro.StyleResources;component/Images/Layout/newBrowser_16x16.png", UriKind.RelativeOrAbsolute))
                            };
                        }
                        else
                        {
                            img = new Image()
                            {
                                Source = new BitmapImage(new Uri("pack://application:,,,/TeltaTro.StyleResources;component/Images/Layout/newBrowserActive_16x16.png", UriKind.RelativeOrAbsolute))
                            };
                        }
                        break;
                }
            }
            catch (Exception)
            {
                img = null;
            }
            return img;
        }

        /// <summary>
        /// Opens a text-formatting undo group and records each selected text frame's current state,
        /// found by its key on the current page; it does nothing without a control or cached text
        /// frames.
        /// </summary>
        private void BeginSaveUndoStateForChangeText()
        {
            if ((_layoutControl == null) || (_selectedTextStylesCollection == null) || !(HaveSelectedTextStyles))
            {
                return;
            }
            _layoutControl.BeginFramePropertiesChangeGroup(DesignerCanvasPropertyChangingType.TextFrameTextFormattingChange);
            foreach (KeyValuePair<int, TextFrameAttributes> key in _selectedTextStylesCollection)
            {
                ITextFrameControl item = (((DesignerItem)(_layoutControl.GetDesignerItem(key.Key, _layoutControl.PageIndex)))?.Content as ITextFrameControl);
                _layoutControl.AddFrameChangeActionToUndoRedoStack(item, DesignerCanvasPropertyChangingType.TextFrameTextFormattingChange);
            }
        }

        /// <summary>
        /// Uses the same selection test as the begin step; cancel true discards the group instead
        /// of keeping it as an undo step.
        /// </summary>
        private void EndSaveUndoStateForChangeFrame(bool cancel)
        {
            if (HaveSelectedTextStyles)
            {
                _layoutControl?.EndFramePropertiesChangeGroup(cancel);
            }
        }

        //******************************************************************************
        // TextAlignment Buttons
        //******************************************************************************
        private void TextJustifyLeftButton_OnClick(object sender, RoutedEventArgs e)
        {
            OnTextJustificationChanged(TextAlignment.Left);
        }

        private void TextJustifyCenterButton_OnClick(object sender, RoutedEventArgs e)
        {
            OnTextJustificationChanged(TextAlignment.Center);
        }

        private void TextJustifyRightButton_OnClick(object sender, RoutedEventArgs e)
        {
            OnTextJustificationChanged(TextAlignment.Right);
        }
 
        /// <summary>
        /// Only stores the alignment as the session value and updates the ribbon state; no call on
        /// the layout control happens here.
        /// </summary>
        private void OnTextJustificationChanged(TextAlignment textAlignment)
        {
            SessionTextAlignment = textAlignment;
            CurrentTextAlignment = SessionTextAlignment;
        }

        //******************************************************************************
        // Line Spacing Buttons
        //******************************************************************************
        private void LineSpacingSingleItem_OnClick(object sender, RoutedEventArgs e)
        {
            OnLineSpacingChanged(LineSpacing.Single);
        }

        private void LineSpacingOnePointFiveItem_OnClick(object sender, RoutedEventArgs e)
        {
            OnLineSpacingChanged(LineSpacing.OnePointFive);
        }

        private void LineSpacingDoubleItem_OnClick(object sender, RoutedEventArgs e)
        {
            OnLineSpacingChanged(LineSpacing.Double);
        }

        /// <summary>
        /// Only stores the spacing as the session value and updates the menu state, like the
        /// alignment buttons.
        /// </summary>
        private void OnLineSpacingChanged(LineSpacing lineSpacing)
        {
            SessionLineSpacing = lineSpacing;
            CurrentLineSpacing = SessionLineSpacing;
        }
    }
}
