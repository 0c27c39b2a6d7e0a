using ICSharpCode.AvalonEdit;
using TeltaTro.Application;
using TeltaTro.Commands;
using static TeltaTro.Commands.MapBasicCommand;
using TeltaTro.Controls.Controls;
using TeltaTro.Controls.Controls.SyntaxEditorControl;
using TeltaTro.Controls.ViewModels;
using TeltaTro.MelsaNex.Base;
using TeltaTro.MelsaNex.Controllers;
using TeltaTro.MelsaNex.Controls;
using TeltaTro.MelsaNex.SolvoVio;
using TeltaTro.MelsaNex.Preferences;
using TeltaTro.Types;
using TeltaTro.Types.Data;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace TeltaTro.Controls
{
  /// <summary>
  /// Interaction logic for MapBasicUserControl.xaml
  /// </summary>
  internal partial class MapBasicUserControl : UserControl, IMapBasicView, INotifyPropertyChanged, IDisposable
  {
    /// <summary>
    /// Set to true if you want the old ctrl-enter behavior when the ctrl-key is NOT pressed.
    /// </summary>
    private bool _useOldKeyBehavior;

    /// <summary>
    /// Set to true after the user control is loaded
    /// </summary>
    private bool _loaded;

    /// <summary>
    /// Holds the Text
    /// </summary>
    private string _text;

    /// <summary>
    /// Read from preferences in ApplyPreferences; decides whether highlighting is enabled and
    /// whether SetFont may set the foreground brush.
    /// </summary>
    private bool _applyColoring;

    private readonly MapBasicControlModel _model;

    public string Text
    {
      get
      {
        return _text;
      }
      set
      {
        _text = value;
        OnPropertyChanged();
      }
    }

    public IWindowInfo WindowInfo { get; internal set; }

    /// <summary>
    /// The GartaTix controller
    /// </summary>
    public IMapBasicController Controller { get; set; }

    public MapBasicUserControl(ITeltaTroApplication application, ICatalog catalog = null)
    {
      this.InitializeComponent();

      MapBasicEditControl.TextBox.AllowDrop = true;

      MapBasicEditControl.MaxHightlightCharLimit = 1024;
      MapBasicEditControl.TextBox.PreviewKeyDown += this.MapBasicEditControl_PreviewKeyDown;
      MapBasicEditControl.TextBox.AcceptsTab = true;
      MapBasicEditControl.TextBox.AcceptsReturn = true;
      MapBasicEditControl.TextBox.IsTabStop = true;
      MapBasicEditControl.TextBox.IsInactiveSelectionHighlightEnabled = true;
      MapBasicEditControl.TextBox.AutoWordSelection = true;

      MapBasicEditControl.TextBox.VerticalScrollBarVisibility = ScrollBarVisibility.Auto;
      // Force word wrap with off scroll bar since support for HorizontalScrollBarVisibility 
      // = Auto is apparently broken at this time (controls show but no scroll bar actually appears.)
      MapBasicEditControl.TextBox.HorizontalScrollBarVisibility = ScrollBarVisibility.Disabled;

      // Application command bindings are added so those commands still resolve while the editor
      // has keyboard focus.
      MapBasicEditControl.CommandBindings.AddRange(
          GartaTixApplication.ApplicationInstance.InitializeCommandBindings(null, null));
      MapBasicEditControl.Cursor = Cursors.IBeam;

      _model = new MapBasicControlModel(application, catalog);

      DataContext = _model;

      // Binding Ctrl+Shift+R and Ctrl+Shift+T to NotACommand stops the text box from acting on
      // these gestures.
      MapBasicEditControl.TextBox.InputBindings.Add(new KeyBinding(System.Windows.Input.ApplicationCommands.NotACommand,
        new KeyGesture(Key.R, ModifierKeys.Control | ModifierKeys.Shift)));
      MapBasicEditControl.TextBox.InputBindings.Add(new KeyBinding(System.Windows.Input.ApplicationCommands.NotACommand,
        new KeyGesture(Key.T, ModifierKeys.Control | ModifierKeys.Shift)));

      // Loaded can fire more than once, so the handler keeps its one-time work behind _loaded.
      Loaded += this.MapBasicUserControl_Loaded;

      // Must run after _model is assigned; SetupContext does nothing when the model is null.
      SetupContext();
    }

    private void SetupContext()
    {
      var editor = MapBasicEditControl;
      // Cleared first so the Add calls below never meet a key that is already present.
      editor.IntellisenseContextBuilders.Clear();

      if (_model != null)
      {
        var defaultContextBuilder = new DefaultContextBuilder(_model, false);

        // Whitespace characters (form feed, vertical tab, U+0085 next line, tab, CR, LF, space)
        // and comma open general completion; '.' opens table members and '(' opens function help.
        editor.IntellisenseContextBuilders.Add('\f', new List<IContextBuilder> { defaultContextBuilder });
        editor.IntellisenseContextBuilders.Add('\v', new List<IContextBuilder> { defaultContextBuilder });
        editor.IntellisenseContextBuilders.Add((char)0x85, new List<IContextBuilder> { defaultContextBuilder });
        editor.IntellisenseContextBuilders.Add('\t', new List<IContextBuilder> { defaultContextBuilder });
        editor.IntellisenseContextBuilders.Add('\r', new List<IContextBuilder> { defaultContextBuilder });
        editor.IntellisenseContextBuilders.Add('\n', new List<IContextBuilder> { defaultContextBuilder });
        editor.IntellisenseContextBuilders.Add(' ', new List<IContextBuilder> { defaultContextBuilder });
        editor.IntellisenseContextBuilders.Add('.', new List<IContextBuilder> { new TableContextBuilder(_model) });
        editor.IntellisenseContextBuilders.Add(',', new List<IContextBuilder> { defaultContextBuilder });

        editor.IntellisenseContextBuilders.Add('(', new List<IContextBuilder> { new FnContextBuilder(_model, false) });

        // Keeps table and column highlighting in step with tables added or removed after setup.
        _model.Tables.CollectionChanged += TablesOnCollectionChanged;

        editor.SetKeywordLookup(_model.LookupTable);

        var color = IntellisenseEditorModelBase.GetSyntaxColor(IntellisenseItemGroup.AllTables);
        foreach (var table in _model.Tables)
        {
          // Type 1 marks table words and type 2 column words; TablesOnCollectionChanged clears and
          // removes by these same types.
          editor.AddSyntaxWord(table.TableAlias, color, table.Description, 1);
          foreach (var col in table.Columns)
          {
            editor.AddSyntaxWord(col.Alias, color, col.Column.Type.ToString(), 2);
            editor.AddSyntaxWord(col.Column.Name, color, col.Column.Type.ToString(), 2);
          }
        }
      }
    }

    private void ResetHighlighting()
    {
      MapBasicEditControl.HighlightingEnabled = _applyColoring;
      MapBasicEditControl.ResetAllFormatting();
    }

    /// <summary>
    /// This method ensures that the colorization of the table columns takes place using
    /// the dynamic data as the tables get added/removed from the model, without having
    /// to reinitialize the control
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void TablesOnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
      MapBasicEditControl.FollowTables(e);
    }

    private void MapBasicUserControl_Loaded(object sender, RoutedEventArgs e)
    {
      // The try/finally sets _loaded even if SetActiveWindow throws (for example with WindowInfo
      // null), so a failure is not retried on every Loaded. Focus is still set each time.
      if (!this._loaded)
      {
        try
        {
          this.ApplyPreferences();
          _model.Application.SetActiveWindow(WindowInfo.WindowId);
        }
        finally
        {
          this._loaded = true;
        }
      }
      this.SetFocusToContent();
    }

    /// <summary>
    /// Apply the preferences
    /// </summary>
    public void ApplyPreferences()
    {
      try
      {
        var wsPrefs = ProPrefs.WorkspaceExplorer;

        // If reading preferences throws, the catch below leaves both flags at their previous
        // values, false on first load.
        _applyColoring = wsPrefs.MapBasicSyntaxHighlight;
        _useOldKeyBehavior = wsPrefs.MapBasicOldCtrlKeyBehavior;

        // This control's SetFont reads _applyColoring, so the flags are set before fonts are
        // applied.
        this.Controller?.SetFont();
      }
      catch
      {
        // When preferences are blank for any reason, we default the whole thing.
      }
    }

    /// <summary>
    /// Handler for posting of script commands issued through other means than this control
    /// </summary>
    /// <param name="sender">The eventSender.</param>
    /// <param name="s">The s.</param>
    public void EventsOnPostCommand(object sender, string s)
    {
      if (this.WindowInfo != null && this.WindowInfo.Visible)
      {
        // The CRLF separator is added only when there is existing text, so an empty window gets no
        // leading blank line.
        if (string.IsNullOrWhiteSpace(this.MapBasicEditControl.TextBox.Text()))
        {
          MapBasicEditControl.TextBox.AppendText(s);
        }
        else
        {
          MapBasicEditControl.TextBox.AppendText("\r\n" + s);
        }

        // Move the caret to the end so the appended text scrolls into view.
        this.MapBasicEditControl.TextBox.CaretPosition = this.MapBasicEditControl.TextBox.Document.ContentEnd;
        MapBasicEditControl.TextBox.ScrollToEnd();
      }
    }

    /// <summary>
    /// Deals with the preview keydown of the user typing command
    /// </summary>
    /// <param name="sender">The event sender</param>
    /// <param name="e">The event parameter</param>
    private void MapBasicEditControl_PreviewKeyDown(object sender, KeyEventArgs e)
    {
      if (e.Key == Key.Return)
      {
        // Enter with an open completion list stays unhandled and goes to the list, not to command
        // execution.
        if (MapBasicEditControl.HasOpenIntellisenseBox())
        {
          return;
        }

        // A non-empty selection is run as the command and takes priority over the current line.
        var commandText = MapBasicEditControl.TextBox.Selection.Text.Trim();

        var ctrlPressed = e.KeyboardDevice.IsKeyDown(Key.LeftCtrl) ||
                          e.KeyboardDevice.IsKeyDown(Key.RightCtrl);

        if (commandText.Length <= 0)
        {
          // With nothing selected: old behaviour with Ctrl inserts a line break; new behaviour
          // without Ctrl lets Enter insert a newline normally. Old behaviour without Ctrl and new
          // behaviour with Ctrl fall through and run the current line.
          if (this._useOldKeyBehavior && ctrlPressed)
          {
            MapBasicEditControl.TextBox.CaretPosition.InsertTextInRun(" ");

            // InsertLineBreak returns the position after the break, so the caret moves onto the
            // new line.
            MapBasicEditControl.TextBox.CaretPosition = MapBasicEditControl.TextBox.CaretPosition.InsertLineBreak();

            e.Handled = true;
            return;
          }

          if (!this._useOldKeyBehavior && !ctrlPressed)
          {
            e.Handled = false;
            return;
          }
        }

        if (commandText.Length == 0)
        {
          commandText = this.MapBasicEditControl.TextBox.GetCurrentLineText();
        }

        // An empty current line runs nothing and leaves Enter unhandled, so the text box inserts
        // the newline.
        if (commandText.Length != 0)
        {
          // Run the command
          CommandController.RunMapBasicCommand(commandText, true, false);
          UsageLogger.LogCommandEvent("mapbasic", commandText, null);

          // Swallow it
          e.Handled = true;
        }

        // Otherwise, let the text box handle things.
      }
    }

    /// <summary>
    /// Called when the OnLostFocus event occurs
    /// </summary>
    /// <param name="e">The e.</param>
    protected override void OnLostFocus(RoutedEventArgs e)
    {
      base.OnLostFocus(e);

      if (this.WindowInfo != null)
      {
        MICore.Instance.SendFocusMessageForWpfWindow(this.WindowInfo.WindowId, false);
      }
    }

    /// <summary>
    /// Called when the OnMouseDown event occurs
    /// </summary>
    /// <param name="e">The e.</param>
    protected override void OnPreviewMouseDown(MouseButtonEventArgs e)
    {
      if (this.WindowInfo != null)
      {
        if (_model != null)
        {
          try
          {
            // The window is brought to the front through a script command only when it is not
            // already active. If that throws, it is activated directly instead.
            if (_model.Application.GetActiveWindow() != this.WindowInfo.WindowId)
            {
              _model.Application.RunMapBasicCommand(string.Format("set window {0} front", this.WindowInfo.WindowId), false, false);
            }
          }
          catch
          {
            _model.Application.SetActiveWindow(this.WindowInfo.WindowId);
          }
        }
      }

      // Called in every case so normal mouse handling always continues.
      base.OnPreviewMouseDown(e);
    }

    /// <summary>
    /// Called when [got focus].
    /// </summary>
    /// <param name="e">The e.</param>
    protected override void OnGotFocus(RoutedEventArgs e)
    {
      base.OnGotFocus(e);

      if (WindowInfo != null)
      {
        MICore.Instance.SendFocusMessageForWpfWindow(WindowInfo.WindowId, true);
      }
    }

    /// <summary>
    /// Set focus to the content.
    /// </summary>
    private void SetFocusToContent()
    {
      FocusManager.SetFocusedElement(FocusManager.GetFocusScope(this), this);

      if (this.WindowInfo != null)
      {
        MICore.Instance.SendFocusMessageForWpfWindow(this.WindowInfo.WindowId, true);
      }
    }

    /// <summary>
    /// Allow public modification to the fonts
    /// </summary>
    /// <param name="fontFamily"></param>
    /// <param name="fontSize"></param>
    /// <param name="italic"></param>
    /// <param name="bold"></param>
    /// <param name="fgColor"></param>
    public void SetFont(string fontFamily, double fontSize, bool italic, bool bold, System.Windows.Media.Color fgColor)
    {
      // An empty family or a size of zero or less leaves the current value unchanged.
      if (!string.IsNullOrWhiteSpace(fontFamily))
      {
        this.MapBasicEditControl.TextBox.FontFamily = new FontFamily(fontFamily);
      }

      if (fontSize > 0)
      {
        MapBasicEditControl.TextBox.FontSize = fontSize.PointsToWpfPixels();
      }

      this.MapBasicEditControl.TextBox.FontStyle = italic ? FontStyles.Italic : FontStyles.Normal;
      this.MapBasicEditControl.TextBox.FontWeight = bold ? FontWeights.Bold : FontWeights.Normal;
      // The foreground is set only when coloring is off.
      if (!_applyColoring)
      {
        // If there is a color scheme, the colors are scrambled with the
        // lack of text selection. This looks really bad.
        this.MapBasicEditControl.TextBox.Foreground = new SolidColorBrush(fgColor);
      }
      // Runs after the font and foreground change so highlighting is reapplied with them.
      this.ResetHighlighting();

      // update any open SqlQueryBuilders with the new font. 
      try
      {
        // Open SqlQueryBuilder documents receive the editor's resulting font and foreground. Any
        // exception ends the loop and is swallowed, so later windows keep their old font.
        foreach (var container in _model.Application.Windows.Select(iwi => iwi as WindowInfo)
          .Where(wi => wi.WindowType == WindowType.Document).Select(wi => wi.UserControl))
        {
          var toolWindow = container as ToolWindowContainer;
          if (toolWindow != null && toolWindow.DocumentContent != null
            && toolWindow.DocumentContent is SqlQueryBuilder)
          {
            (toolWindow.DocumentContent as SqlQueryBuilder).SetFont(
                this.MapBasicEditControl.TextBox.FontFamily,
                this.MapBasicEditControl.TextBox.FontSize,
                this.MapBasicEditControl.TextBox.FontStyle,
                this.MapBasicEditControl.TextBox.FontWeight,
                this.MapBasicEditControl.TextBox.Foreground);
          }
        }
      }
      catch { }
    }

    /// <summary>
    /// The property changed event
    /// </summary>
    public event PropertyChangedEventHandler PropertyChanged;

    /// <summary>
    /// Called on a property changed
    /// </summary>
    /// <param name="propertyName">Name of the property.</param>
    protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
    {
      PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    #region Disposable Support

    private bool disposedValue = false; // To detect redundant calls

    /// <summary>
    /// Dispose
    /// </summary>
    /// <param name="disposing">Dispose flag</param>
    protected virtual void Dispose(bool disposing)
    {
      // Repeated calls do nothing. Only the explicit Dispose path detaches Loaded and disposes the
      // model.
      if (!this.disposedValue)
      {
        if (disposing)
        {
          this.Loaded -= this.MapBasicUserControl_Loaded;
          _model?.Dispose();
        }

        this.disposedValue = true;
      }
    }
    /// <summary>
    /// Dispose
    /// </summary>
    public void Dispose()
    {
      this.Dispose(true);
    }
    #endregion Disposable Support
  }
}
