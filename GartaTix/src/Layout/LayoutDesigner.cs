using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using GartaTix;
using TeltaTro.MelsaNex.Controls.Layout.UndoRedo;
using TeltaTro.MelsaNex.NativeInterop;

namespace TeltaTro.MelsaNex.Controls
{
    /// <summary>The line spacing of a layout text frame.</summary>
    public enum LineSpacing
    {
        Single,
        OnePointFive,
        Double
    }
}

namespace TeltaTro.MelsaNex.Controls.Layout
{
    /// <summary>A frame of a layout page (map, browser, legend, text, symbol …).</summary>
    public interface IFrame
    {
        int FrameId { get; }
    }

    /// <summary>A text frame: its text and text style.</summary>
    public interface ITextFrameControl : IFrame
    {
        TextFrameAttributes Attributes { get; }
    }

    /// <summary>A symbol frame: its symbol style.</summary>
    public interface ISymbolFrameControl : IFrame
    {
        SymbolProperties Properties { get; set; }
    }

    /// <summary>What a frame change is about, for the undo stack and the change events.</summary>
    public enum DesignerCanvasPropertyChangingType
    {
        FrameMove,
        FrameResize,
        FrameRotate,
        TextFrameTextFormattingChange,
        SymbolFrameStyleChange
    }

    /// <summary>The text style of a text frame.</summary>
    public class TextFrameAttributes
    {
        public string FontFamily { get; set; } = "Arial";
        public double Size { get; set; } = FontHelper.DefaultFontSize;
        public bool Bold { get; set; }
        public bool Italic { get; set; }
        public bool Underline { get; set; }
        public bool Shadow { get; set; }
        public bool AllCaps { get; set; }
        public bool Expanded { get; set; }
        public bool Halo { get; set; }
        public bool Opaque { get; set; }
        public Color ForegroundColor { get; set; } = Colors.Black;
        public Color BackColor { get; set; } = Colors.White;
        public TextAlignment TextAlignment { get; set; } = TextAlignment.Left;
        public LineSpacing LineSpacing { get; set; } = LineSpacing.Single;

        public TextFrameAttributes Clone()
        {
            return (TextFrameAttributes)MemberwiseClone();
        }
    }

    /// <summary>Font sizes of the layout text tools.</summary>
    public static class FontHelper
    {
        public const int DefaultFontSize = 10;

        private static readonly int[] Sizes = { 6, 7, 8, 9, 10, 11, 12, 14, 16, 18, 20, 22, 24, 26, 28, 36, 48, 72 };

        /// <summary>The next larger size of the size list (or one more above it).</summary>
        public static int IncrementFontSize(int size)
        {
            var next = Sizes.FirstOrDefault(s => s > size);
            return next == 0 ? size + 1 : next;
        }

        /// <summary>The next smaller size of the size list (or one less below it).</summary>
        public static int DecrementFontSize(int size)
        {
            var previous = Sizes.LastOrDefault(s => s < size);
            return previous == 0 ? size - 1 : previous;
        }
    }

    /// <summary>A frame on the design canvas; its content is the frame control.</summary>
    public class DesignerItem : ContentControl
    {
        public double RotationAngle { get; set; }

        /// <summary>Text, legend and symbol frames can be rotated; map and browser frames cannot.</summary>
        public bool HasRotatableContent => Content is TextFrameControl || Content is SymbolFrameControl;
    }

    /// <summary>A text frame on the design canvas.</summary>
    public class TextFrameControl : TextBlock, ITextFrameControl
    {
        public TextFrameControl(int frameId)
        {
            FrameId = frameId;
            Apply();
        }

        public int FrameId { get; }

        public TextFrameAttributes Attributes { get; private set; } = new TextFrameAttributes();

        public void SetAttributes(TextFrameAttributes attributes)
        {
            Attributes = attributes.Clone();
            Apply();
        }

        private void Apply()
        {
            FontFamily = new FontFamily(Attributes.FontFamily);
            FontSize = Attributes.Size;
            FontWeight = Attributes.Bold ? FontWeights.Bold : FontWeights.Normal;
            FontStyle = Attributes.Italic ? FontStyles.Italic : FontStyles.Normal;
            Foreground = new SolidColorBrush(Attributes.ForegroundColor);
            Background = Attributes.Opaque ? new SolidColorBrush(Attributes.BackColor) : null;
            TextAlignment = Attributes.TextAlignment;
            TextDecorations = Attributes.Underline ? System.Windows.TextDecorations.Underline : null;
        }
    }

    /// <summary>A symbol frame on the design canvas.</summary>
    public class SymbolFrameControl : ContentControl, ISymbolFrameControl
    {
        public SymbolFrameControl(int frameId)
        {
            FrameId = frameId;
        }

        public int FrameId { get; }

        public SymbolProperties Properties { get; set; }
    }

    /// <summary>One page of a layout: its frames and the selection.</summary>
    public class DesignerCanvas : Canvas
    {
        /// <summary>The layout tools of the designer.</summary>
        public enum Tool
        {
            Select,
            Pan,
            Zoom,
            ZoomIn
        }

        public IList SelectedItems { get; } = new List<DesignerItem>();

        public event EventHandler<DesignerCanvasPropertyChangingType> SelectionPropertyChanging;

        public event EventHandler SelectionPropertyChangeEnd;

        /// <summary>Tells the listeners (the undo stack) that the selected frames passing the filter are about to change.</summary>
        public void RaisePropertyChangingEventsForSelection(DesignerCanvasPropertyChangingType type, Func<DesignerItem, bool> filter, bool includeLocked)
        {
            if (SelectedItems.OfType<DesignerItem>().Any(i => filter == null || filter(i)))
            {
                SelectionPropertyChanging?.Invoke(this, type);
            }
        }

        public void RaiseSelectionPropertyChangeEndEvent()
        {
            SelectionPropertyChangeEnd?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>The layout window's link to the core: errors the core reported while the designer worked.</summary>
    public class LayoutController
    {
        private readonly List<string> _errors = new List<string>();

        public int WindowId { get; set; }

        public void AddError(string message)
        {
            _errors.Add(message);
        }

        /// <summary>Shows the collected errors (when asked to) and forgets them.</summary>
        public void ReportErrors(bool show)
        {
            if (show && _errors.Count > 0)
            {
                MessageBox.Show(string.Join(Environment.NewLine, _errors));
            }
            _errors.Clear();
        }
    }

    /// <summary>
    /// The layout designer of a layout window, as the layout tab drives it: pages of frames, the
    /// selected frames and their text and symbol styles, the grid, guides and tools.
    /// </summary>
    public class LayoutControl : DesignGridControl, global::GartaTix.ILayoutCommand
    {
        /// <summary>The kinds of frames a layout holds.</summary>
        public enum FrameType
        {
            MapFrame,
            Browser,
            Legend,
            Text,
            Symbol
        }

        /// <summary>The grid sizes of the paper grid, as the grid size menu shows them.</summary>
        public static List<string> PaperGridSizes { get; } = new List<string> { "0.125", "0.25", "0.5", "1" };

        private readonly List<DesignerCanvas> _pages = new List<DesignerCanvas>();
        private bool _enableSmartGuides = true;
        private DesignerCanvas.Tool _selectedTool = DesignerCanvas.Tool.Select;
        private bool _isTextFrameSelected;
        private bool _isSymbolFrameSelected;
        private bool _isOnlyRotatableFramesSelected;
        private int _nextFrameId = 1;

        public LayoutControl(int windowId)
        {
            WindowId = windowId;
            Controller = new LayoutController { WindowId = windowId };
            _pages.Add(new DesignerCanvas());
            Content = _pages[0];
            InsertTextCommand = new DelegateTextCommand(this);
        }

        /// <summary>Raised when frames were rotated.</summary>
        public event EventHandler<DesignerItem> FrameAngleChanged;

        public int WindowId { get; }

        public LayoutController Controller { get; }

        public int PageIndex { get; set; }

        public DesignerCanvas CurrentPageCanvas => PageIndex >= 0 && PageIndex < _pages.Count ? _pages[PageIndex] : null;

        public bool EnableSmartGuides
        {
            get { return _enableSmartGuides; }
            set { _enableSmartGuides = value; OnPropertyChanged(); }
        }

        public DesignerCanvas.Tool SelectedTool
        {
            get { return _selectedTool; }
            set { _selectedTool = value; OnPropertyChanged(); }
        }

        public bool IsTextFrameSelected
        {
            get { return _isTextFrameSelected; }
            set { _isTextFrameSelected = value; OnPropertyChanged(); }
        }

        public bool IsSymbolFrameSelected
        {
            get { return _isSymbolFrameSelected; }
            private set { _isSymbolFrameSelected = value; OnPropertyChanged(); }
        }

        public bool IsOnlyRotatableFramesSelected
        {
            get { return _isOnlyRotatableFramesSelected; }
            private set { _isOnlyRotatableFramesSelected = value; OnPropertyChanged(); }
        }

        /// <summary>The alignment new and selected text frames get.</summary>
        public TextAlignment? TextFrameAlignment { get; set; }

        /// <summary>The line spacing new and selected text frames get.</summary>
        public LineSpacing? TextLineSpacing { get; set; }

        /// <summary>Inserts a smart text alias (the parameter) as a new text frame.</summary>
        public ICommand InsertTextCommand { get; }

        /// <summary>Adds a frame: a text frame for a text, a symbol frame for symbol properties.</summary>
        public DesignerItem AddFrame(object frameContent)
        {
            var canvas = CurrentPageCanvas;
            var id = _nextFrameId++;
            object content = frameContent;
            if (frameContent is string text)
            {
                content = new TextFrameControl(id) { Text = text };
            }
            else if (frameContent is SymbolProperties symbol)
            {
                content = new SymbolFrameControl(id) { Properties = symbol };
            }
            var item = new DesignerItem { Content = content, Tag = id };
            canvas.Children.Add(item);
            return item;
        }

        /// <summary>Selects the frames (and only them) on the current page.</summary>
        public void Select(params DesignerItem[] items)
        {
            var canvas = CurrentPageCanvas;
            canvas.SelectedItems.Clear();
            foreach (var item in items)
                canvas.SelectedItems.Add(item);
            EvaluateIsTextFrameSelected();
        }

        /// <summary>Works out from the selection which style controls apply.</summary>
        public void EvaluateIsTextFrameSelected()
        {
            var selected = GetAllSelectedItems();
            IsTextFrameSelected = selected.Any(i => i.Content is ITextFrameControl);
            IsSymbolFrameSelected = selected.Any(i => i.Content is ISymbolFrameControl);
            IsOnlyRotatableFramesSelected = selected.Count > 0 && selected.All(i => i.HasRotatableContent);
        }

        /// <summary>Runs a frame command (the tag of an "add frame" menu item) through the core.</summary>
        public void ExecuteCommand(object command)
        {
            var text = command as string;
            if (!string.IsNullOrEmpty(text))
            {
                TeltaTro.Commands.MapBasicCommand.CommandController?.RunMapBasicCommand(text, false);
            }
        }

        public List<DesignerItem> GetAllSelectedItems()
        {
            return CurrentPageCanvas?.SelectedItems.OfType<DesignerItem>().ToList() ?? new List<DesignerItem>();
        }

        public List<DesignerItem> GetSelectedSymbols()
        {
            return GetAllSelectedItems().Where(i => i.Content is ISymbolFrameControl).ToList();
        }

        public int GetItemNum(IFrame frame, int pageIndex)
        {
            return frame?.FrameId ?? -1;
        }

        public object GetDesignerItem(int itemNum, int pageIndex)
        {
            return Page(pageIndex)?.Children.OfType<DesignerItem>().FirstOrDefault(i => (i.Content as IFrame)?.FrameId == itemNum);
        }

        public TextFrameAttributes GetFrameProperties(int itemNum, int pageIndex)
        {
            return ((GetDesignerItem(itemNum, pageIndex) as DesignerItem)?.Content as ITextFrameControl)?.Attributes.Clone();
        }

        public void UpdateFontSize(int itemNum, int pageIndex, int fontSize)
        {
            UpdateText(itemNum, pageIndex, a => a.Size = fontSize);
        }

        public void UpdateFontFamily(int itemNum, int pageIndex, string fontFamily)
        {
            UpdateText(itemNum, pageIndex, a => a.FontFamily = fontFamily);
        }

        public void UpdateTextFrameFontColor(int itemNum, int pageIndex, Color color)
        {
            UpdateText(itemNum, pageIndex, a => a.ForegroundColor = color);
        }

        public void UpdateTextFrameBackColor(int itemNum, int pageIndex, Color color)
        {
            UpdateText(itemNum, pageIndex, a => a.BackColor = color);
        }

        /// <summary>Gives the selected symbols the background effects.</summary>
        public void UpdateSelectedSymbols(SymbolPatternInfo info, bool addToUndoStack)
        {
            foreach (var symbol in GetSelectedSymbols().Select(i => i.Content).OfType<SymbolFrameControl>())
            {
                symbol.Tag = info;
            }
        }

        /// <summary>Turns the selected font symbols to the angle.</summary>
        public void UpdateSelectedSymbols(double angle, bool addToUndoStack)
        {
            foreach (var symbol in GetSelectedSymbols().Select(i => i.Content).OfType<ISymbolFrameControl>())
            {
                if (symbol.Properties is TTFSymbolProperties ttf)
                {
                    ttf.Angle = angle;
                }
            }
        }

        /// <summary>Rotates the selected rotatable frames to the angle.</summary>
        public void ExecuteRotateFrame(double angle)
        {
            foreach (var item in GetAllSelectedItems().Where(i => i.HasRotatableContent))
            {
                item.RotationAngle = angle;
                item.RenderTransform = new RotateTransform(angle);
                FrameAngleChanged?.Invoke(this, item);
            }
        }

        /// <summary>The grid size menu follows GridSizeIndex.</summary>
        public void UpdateGridSizeMenu()
        {
            OnPropertyChanged(nameof(GridSizeIndex));
        }

        /// <summary>
        /// Lists the maps (or browsers) that can be added as frames, and the frames of that kind
        /// already on the layout: (name, header, command, is a frame).
        /// </summary>
        public void GetLayoutItems(List<Tuple<string, string, string, bool>> items, FrameType frameType, string namePrefix)
        {
            var windowType = frameType == FrameType.Browser ? TeltaTro.Types.WindowType.Browser : TeltaTro.Types.WindowType.Map;
            var windows = TeltaTro.Types.GartaTixApplication.ApplicationInstance?.Windows;
            if (windows == null)
                return;
            var i = 0;
            foreach (var window in windows.Where(w => w.WindowType == windowType))
            {
                items.Add(Tuple.Create(namePrefix + i++, window.Caption,
                    string.Format(System.Globalization.CultureInfo.InvariantCulture, "Create Frame Into Window {0} From Window {1}", WindowId, window.WindowId), false));
            }
        }

        private readonly Stack<List<KeyValuePair<ITextFrameControl, TextFrameAttributes>>> _undoGroups = new Stack<List<KeyValuePair<ITextFrameControl, TextFrameAttributes>>>();
        private List<KeyValuePair<ITextFrameControl, TextFrameAttributes>> _openGroup;

        public void BeginFramePropertiesChangeGroup(DesignerCanvasPropertyChangingType type)
        {
            _openGroup = new List<KeyValuePair<ITextFrameControl, TextFrameAttributes>>();
            UndoActivation.IsActive = true;
        }

        /// <summary>Keeps the frame's style as it is before the change, so the change can be undone.</summary>
        public void AddFrameChangeActionToUndoRedoStack(ITextFrameControl frame, DesignerCanvasPropertyChangingType type)
        {
            if (frame != null)
            {
                _openGroup?.Add(new KeyValuePair<ITextFrameControl, TextFrameAttributes>(frame, frame.Attributes.Clone()));
            }
        }

        /// <summary>Closes the change group: a cancelled group puts the kept styles back.</summary>
        public void EndFramePropertiesChangeGroup(bool cancel)
        {
            if (_openGroup != null)
            {
                if (cancel)
                {
                    foreach (var pair in _openGroup)
                        (pair.Key as TextFrameControl)?.SetAttributes(pair.Value);
                }
                else if (_openGroup.Count > 0)
                {
                    _undoGroups.Push(_openGroup);
                }
            }
            _openGroup = null;
            UndoActivation.IsActive = false;
        }

        private DesignerCanvas Page(int pageIndex)
        {
            return pageIndex >= 0 && pageIndex < _pages.Count ? _pages[pageIndex] : null;
        }

        private void UpdateText(int itemNum, int pageIndex, Action<TextFrameAttributes> change)
        {
            var text = (GetDesignerItem(itemNum, pageIndex) as DesignerItem)?.Content as TextFrameControl;
            if (text == null)
                return;
            var attributes = text.Attributes.Clone();
            change(attributes);
            text.SetAttributes(attributes);
        }

        private class DelegateTextCommand : ICommand
        {
            private readonly LayoutControl _owner;

            public DelegateTextCommand(LayoutControl owner)
            {
                _owner = owner;
            }

            public event EventHandler CanExecuteChanged
            {
                add { CommandManager.RequerySuggested += value; }
                remove { CommandManager.RequerySuggested -= value; }
            }

            public bool CanExecute(object parameter) => parameter is string;

            public void Execute(object parameter)
            {
                if (parameter is string alias)
                {
                    _owner.Select(_owner.AddFrame(alias));
                }
            }
        }
    }
}

namespace TeltaTro.MelsaNex.Controls.Layout.UndoRedo
{
    /// <summary>True while a group of frame changes is being recorded for undo.</summary>
    public static class UndoActivation
    {
        public static bool IsActive { get; set; }
    }
}

namespace TeltaTro.MelsaNex.Controls.Layout.SmartTextEvaluator
{
    /// <summary>A smart text alias: a name the layout replaces with a value when it draws (e.g. the date).</summary>
    public class Alias
    {
        public Alias(string name, string description)
        {
            Name = name;
            Description = description;
        }

        public string Name { get; }

        public string Description { get; }
    }

    /// <summary>The smart text aliases by name.</summary>
    public class AliasDictionary : IEnumerable<Alias>
    {
        private readonly SortedDictionary<string, Alias> _aliases = new SortedDictionary<string, Alias>(StringComparer.OrdinalIgnoreCase);

        public void Add(Alias alias)
        {
            _aliases[alias.Name] = alias;
        }

        public int Count => _aliases.Count;

        public IEnumerator<Alias> GetEnumerator() => _aliases.Values.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>Evaluates smart text in layout text frames; knows the aliases the user can insert.</summary>
    public class SmartTextEvaluator
    {
        public static SmartTextEvaluator Instance { get; } = new SmartTextEvaluator();

        /// <summary>The user's smart text aliases: the built-in ones of the layout.</summary>
        public AliasDictionary GetUserSmartTextAliases(LayoutController controller)
        {
            var aliases = new AliasDictionary();
            aliases.Add(new Alias("CurDate", "The current date"));
            aliases.Add(new Alias("CurTime", "The current time"));
            aliases.Add(new Alias("LayoutName", "The name of the layout window"));
            aliases.Add(new Alias("UserName", "The name of the user"));
            return aliases;
        }
    }
}
