/*
 * Implements a drop-down picker whose popup holds an optional expression box, an optional search
 * box, a list and an add-new button, while the host fills the list and reacts through events.
 * Opening the popup clears the search text, resets the last-selection memory and moves focus to
 * the first input in use. A delayed single click, a double click, and Space or Return in the list
 * all report selections through OnSelected, which drops repeats of the same object until the popup
 * opens again. Closing goes through ClosePopup, which clears IsDropDownOpen, and the popup's
 * position comes from a custom placement callback driven by PlacementMode.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Threading;
using TeltaTro.Controls.Annotations;

namespace TeltaTro.Controls.Controls
{
  /// <summary>
  /// Interaction logic for PopupBox.xaml
  /// </summary>
  public partial class PopupBox : INotifyPropertyChanged
  {
    /// <summary>
    /// Delays single-click selection by one double-click interval so that a double click can take
    /// over; it starts on left button up and is stopped either by its own tick or by a double
    /// click.
    /// </summary>
    private readonly DispatcherTimer _myClickWaitTimer;
    /// <summary>
    /// Object last reported through Selected; OnSelected compares against it by reference, and it
    /// is reset to null each time the popup opens.
    /// </summary>
    private object _lastSelected;

    public PopupBox()
    {
      InitializeComponent();

      PART_Popup_Table.CustomPopupPlacementCallback = PopupPlacementMethod;
      // The interval is the system double-click time in milliseconds plus 10, so a 500 ms setting
      // gives 510 ms and the second click of a double click arrives before the tick.
      _myClickWaitTimer = new DispatcherTimer { Interval = new TimeSpan(0, 0, 0, 0, System.Windows.Forms.SystemInformation.DoubleClickTime + 10), IsEnabled = false };
      _myClickWaitTimer.Tick += mouseWaitTimer_Tick;
    }

    /// <summary>
    /// Raised once per distinct selected object; IsClosing in the args tells handlers whether the
    /// popup closes after this selection.
    /// </summary>
    public event EventHandler<PopupBoxSelectedEventArgs> Selected;

    public event EventHandler<PopupBoxSearchTextChangedEventArgs> SearchTextChanged;

    public event EventHandler<EventArgs> PopupOpened;

    public event EventHandler<EventArgs> PopupClosed;

    /// <summary>
    /// Fetch and AddNew pass on the sender of the triggering control, not this PopupBox.
    /// </summary>
    public event EventHandler<EventArgs> Fetch;

    public event EventHandler<EventArgs> AddNew;

    public static readonly DependencyProperty StaysOpenProperty =
      DependencyProperty.Register("StaysOpen", typeof(bool), typeof(PopupBox), new FrameworkPropertyMetadata(false));

    public static readonly DependencyProperty PromptProperty =
                                DependencyProperty.Register("Prompt", typeof(string), typeof(PopupBox), new FrameworkPropertyMetadata(string.Empty));

    public static readonly DependencyProperty DropDownWidthProperty =
      DependencyProperty.Register("DropDownWidth", typeof(double), typeof(PopupBox), new FrameworkPropertyMetadata(double.NaN));

    public static readonly DependencyProperty DropDownMinWidthProperty =
  DependencyProperty.Register("DropDownMinWidth", typeof(double), typeof(PopupBox), new FrameworkPropertyMetadata(double.NaN));

    public static readonly DependencyProperty TextSearchPathProperty =
      DependencyProperty.Register("TextSearchPath", typeof(string), typeof(PopupBox), new FrameworkPropertyMetadata(""));

    public static readonly DependencyProperty ShowSearchBoxProperty =
      DependencyProperty.Register("ShowSearchBox", typeof(bool), typeof(PopupBox), new FrameworkPropertyMetadata(false));

    public static readonly DependencyProperty ShowExpressionProperty =
      DependencyProperty.Register("ShowExpression", typeof(bool), typeof(PopupBox), new FrameworkPropertyMetadata(false));

    public static readonly DependencyProperty ShowAddNewProperty =
      DependencyProperty.Register("ShowAddNew", typeof(bool), typeof(PopupBox), new FrameworkPropertyMetadata(false));

    public static readonly DependencyProperty AddNewTextProperty =
      DependencyProperty.Register("AddNewText", typeof(string), typeof(PopupBox), new FrameworkPropertyMetadata(string.Empty));

    public static readonly DependencyProperty AddNewTextTooltipProperty =
  DependencyProperty.Register("AddNewTextTooltip", typeof(string), typeof(PopupBox), new FrameworkPropertyMetadata(string.Empty));

    public static readonly DependencyProperty IsDropDownOpenProperty =
      DependencyProperty.Register("IsDropDownOpen", typeof(bool), typeof(PopupBox), new PropertyMetadata(false));

    public static readonly DependencyProperty ShowCustomContentProperty =
      DependencyProperty.Register("ShowCustomContent", typeof(bool), typeof(PopupBox), new FrameworkPropertyMetadata(false));

    public static readonly DependencyProperty PlacementModeProperty =
      DependencyProperty.Register("PlacementMode", typeof(PopupBoxPlacementMode), typeof(PopupBox),
        new PropertyMetadata(PopupBoxPlacementMode.BottomAndAlignLeftEdges, PlacementModePropertyChangedCallback));

    public static readonly DependencyProperty ToggleContentTemplateProperty =
      DependencyProperty.Register("ToggleContentTemplate", typeof(DataTemplate), typeof(PopupBox), new PropertyMetadata(null));

    public static readonly DependencyProperty ListItemContentTemplateProperty =
      DependencyProperty.Register("ListItemContentTemplate", typeof(DataTemplate), typeof(PopupBox), new PropertyMetadata(null));

    public bool IsDropDownOpen
    {
      get => (bool)GetValue(IsDropDownOpenProperty);
      set => SetValue(IsDropDownOpenProperty, value);
    }

    public static readonly DependencyProperty CustomContentTemplateProperty =
      DependencyProperty.Register("CustomContentTemplate", typeof(DataTemplate), typeof(PopupBox), new PropertyMetadata(null));

    public double DropDownWidth { get; set; } = double.NaN;

    public double DropDownMinWidth { get; set; } = 100d;

    public DataTemplate ToggleContentTemplate
    {
      get => (DataTemplate)GetValue(ToggleContentTemplateProperty);
      set => SetValue(ToggleContentTemplateProperty, value);
    }

    public DataTemplate ListItemContentTemplate
    {
      get => (DataTemplate)GetValue(ListItemContentTemplateProperty);
      set => SetValue(ListItemContentTemplateProperty, value);
    }

    public DataTemplate CustomContentTemplate
    {
      get => (DataTemplate)GetValue(CustomContentTemplateProperty);
      set => SetValue(CustomContentTemplateProperty, value);
    }

    /// <summary>
    /// Any change of PlacementMode calls RefreshPosition on the owning PopupBox.
    /// </summary>
    private static void PlacementModePropertyChangedCallback(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
    {
      (dependencyObject as PopupBox)?.RefreshPosition();
    }

    /// <summary>
    /// Writes Popup.HorizontalOffset on this control twice, first as the popup part's current
    /// offset plus one and then as that offset itself, so the value ends where it started.
    /// </summary>
    public void RefreshPosition()
    {
      var horizontalOffset = PART_Popup_Table.HorizontalOffset;
      SetCurrentValue(Popup.HorizontalOffsetProperty, horizontalOffset + 1.0);
      SetCurrentValue(Popup.HorizontalOffsetProperty, horizontalOffset);
    }

    public PopupBoxPlacementMode PlacementMode
    {
      get => (PopupBoxPlacementMode)GetValue(PlacementModeProperty);
      set => SetValue(PlacementModeProperty, value);
    }

    public bool StaysOpen
    {
      get => (bool)GetValue(StaysOpenProperty);
      set
      {
        SetValue(StaysOpenProperty, value);
        OnPropertyChanged();
      }
    }

    public bool ShowSearchBox
    {
      get => (bool)GetValue(ShowSearchBoxProperty);
      set { SetValue(ShowSearchBoxProperty, value); OnPropertyChanged(); }
    }

    public bool ShowExpression
    {
      get => (bool)GetValue(ShowExpressionProperty);
      set { SetValue(ShowExpressionProperty, value); OnPropertyChanged(); }
    }

    public bool ShowAddNew
    {
      get => (bool)GetValue(ShowAddNewProperty);
      set
      {
        SetValue(ShowAddNewProperty, value); OnPropertyChanged();
      }
    }

    public bool ShowCustomContent
    {
      get => (bool)GetValue(ShowCustomContentProperty);
      set { SetValue(ShowCustomContentProperty, value); OnPropertyChanged(); }
    }

    public string TextSearchPath
    {
      get { return GetValue(TextSearchPathProperty) as string; }
      set { SetValue(TextSearchPathProperty, value); OnPropertyChanged(); }
    }

    public string AddNewText
    {
      get { return GetValue(AddNewTextProperty) as string; }
      set { SetValue(AddNewTextProperty, value); OnPropertyChanged(); }
    }

    public string AddNewTextTooltip
    {
      get { return GetValue(AddNewTextTooltipProperty) as string; }
      set { SetValue(AddNewTextTooltipProperty, value); OnPropertyChanged(); }
    }

    /// <summary>
    /// Assigned to the popup's CustomPopupPlacementCallback in the constructor, so
    /// GetPopupPlacement decides where the popup appears.
    /// </summary>
    public CustomPopupPlacementCallback PopupPlacementMethod => GetPopupPlacement;

    private void Popup_Opened(object sender, EventArgs e)
    {
      // Because the text is cleared before PopupOpened, any text present afterwards was set by a
      // handler of that event, and only then is SearchTextChanged raised here.
      SearchBox.Text = "";
      PopupOpened?.Invoke(this, e);
      if (!string.IsNullOrEmpty(SearchBox.Text))
      {
        SearchTextChanged?.Invoke(this, new PopupBoxSearchTextChangedEventArgs() { Text = SearchBox.Text });
      }
      // Reset so that the first selection after opening fires Selected even when it is the same
      // object as last time.
      _lastSelected = null;
      // Focus goes to the expression box only while it is shown and blank, otherwise to the search
      // box if it is shown, otherwise to the list.
      if (ShowExpression && (string.IsNullOrWhiteSpace(ExpressionBox.Text)))
      {
        ExpressionBox.Focus();
        return;
      }
      if (ShowSearchBox)
      {
        SearchBox.Focus();
        return;
      }
      ListViewTables.Focus();
    }

    /// <summary>
    /// Fires when no double click followed the single click within the wait; the click then counts
    /// as a selection and closes the popup unless StaysOpen is set.
    /// </summary>
    private void mouseWaitTimer_Tick(object sender, EventArgs e)
    {
      _myClickWaitTimer.Stop();
      OnSelected(new PopupBoxSelectedEventArgs { SelectedObject = ListViewTables.SelectedItem, IsClosing = !StaysOpen });
      if (!StaysOpen)
      {
        ClosePopup();
      }
    }

    private void ListViewTables_OnPreviewKeyDown(object sender, KeyEventArgs e)
    {
      // Escape closes the popup and returns focus to the toggle button; marking the key handled
      // stops further processing of it.
      if (e.Key == Key.Escape)
      {
        ClosePopup();
        e.Handled = true;
        ToggleButtonPopupBox.Focus();
      }
      // Space or Return selects the current item; holding either Ctrl key closes the popup even
      // when StaysOpen is true.
      if (e.Key == Key.Space || e.Key == Key.Return)
      {
        var isClosing = !StaysOpen || Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl);
        OnSelected(new PopupBoxSelectedEventArgs { SelectedObject = ListViewTables.SelectedItem, IsClosing = isClosing });
        if (isClosing)
        {
          ClosePopup();
        }

        e.Handled = true;
      }
    }

    private void ListViewTables_OnMouseDoubleClick(object sender, MouseButtonEventArgs e)
    {
      // Stopping the timer keeps the pending single click from reporting a second selection; a
      // double click always closes the popup, whatever StaysOpen says.
      _myClickWaitTimer.Stop();
      OnSelected(new PopupBoxSelectedEventArgs { SelectedObject = ListViewTables.SelectedItem, IsClosing = true });
      ClosePopup();
      e.Handled = true;
    }

    /// <summary>
    /// Raises Selected and remembers the object. If nothing is selected right after opening, both
    /// values are null, so the selection is dropped and no event fires.
    /// </summary>
    protected virtual void OnSelected(PopupBoxSelectedEventArgs e)
    {
      if (_lastSelected == e.SelectedObject)
      {
        return; // Only fire this events once for each selection.
                // Otherwise key events and mouse events both fire after a change
      }
      Selected?.Invoke(this, e);
      _lastSelected = e.SelectedObject;
    }

    public event PropertyChangedEventHandler PropertyChanged;

    [NotifyPropertyChangedInvocator]
    protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
    {
      PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    /// <summary>
    /// A second click while the timer is running leaves it going, so the wait counts from the first
    /// release.
    /// </summary>
    private void ListViewTables_OnMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
    {
      if (!_myClickWaitTimer.IsEnabled)
      {
        _myClickWaitTimer.Start();
      }
    }

    /// <summary>
    /// Returns one placement relative to the target, with the horizontal axis as primary; for
    /// right-to-left flow, offset.X is first moved by half the target width. For
    /// BottomAndAlignRightEdges with a 300-wide popup, a 100-wide and 24-high target and zero
    /// offset, x = -300 + 100 = -200, which lines up the right edges, and y = 24, just below the
    /// target.
    /// </summary>
    private CustomPopupPlacement[] GetPopupPlacement(Size popupSize, Size targetSize, Point offset)
    {
      if (FlowDirection == FlowDirection.RightToLeft)
      {
        offset.X += targetSize.Width / 2.0;
      }

      double x;
      double y;

      switch (PlacementMode)
      {
        case PopupBoxPlacementMode.BottomAndAlignLeftEdges:
          x = 0.0 - Math.Abs(offset.X * 3);
          y = targetSize.Height - Math.Abs(offset.Y);
          break;
        case PopupBoxPlacementMode.BottomAndAlignRightEdges:
          x = 0.0 - popupSize.Width + targetSize.Width - offset.X;
          y = targetSize.Height - Math.Abs(offset.Y);
          break;
        case PopupBoxPlacementMode.BottomAndAlignCentres:
          x = (targetSize.Width / 2.0) - (popupSize.Width / 2.0) - Math.Abs(offset.X * 2);
          y = targetSize.Height - Math.Abs(offset.Y);
          break;
        case PopupBoxPlacementMode.TopAndAlignLeftEdges:
          x = 0.0 - Math.Abs(offset.X * 3);
          y = 0.0 - popupSize.Height - Math.Abs(offset.Y * 2);
          break;
        case PopupBoxPlacementMode.TopAndAlignRightEdges:
          x = 0.0 - popupSize.Width + targetSize.Width - offset.X;
          y = 0.0 - popupSize.Height - Math.Abs(offset.Y * 2);
          break;
        case PopupBoxPlacementMode.TopAndAlignCentres:
          x = (targetSize.Width / 2.0) - (popupSize.Width / 2.0) - Math.Abs(offset.X * 2);
          y = 0.0 - popupSize.Height - Math.Abs(offset.Y * 2);
          break;
        case PopupBoxPlacementMode.LeftAndAlignTopEdges:
          x = 0.0 - popupSize.Width - Math.Abs(offset.X * 2);
          y = 0.0 - Math.Abs(offset.Y * 3);
          break;
        case PopupBoxPlacementMode.LeftAndAlignBottomEdges:
          x = 0.0 - popupSize.Width - Math.Abs(offset.X * 2);
          y = 0.0 - (popupSize.Height - targetSize.Height);
          break;
        case PopupBoxPlacementMode.LeftAndAlignMiddles:
          x = 0.0 - popupSize.Width - Math.Abs(offset.X * 2);
          y = (targetSize.Height / 2.0) - (popupSize.Height / 2.0) - Math.Abs(offset.Y * 2);
          break;
        case PopupBoxPlacementMode.RightAndAlignTopEdges:
          x = targetSize.Width;
          y = 0.0 - Math.Abs(offset.Y * 3);
          break;
        case PopupBoxPlacementMode.RightAndAlignBottomEdges:
          x = targetSize.Width;
          y = 0.0 - (popupSize.Height - targetSize.Height);
          break;
        case PopupBoxPlacementMode.RightAndAlignMiddles:
          x = targetSize.Width;
          y = (targetSize.Height / 2.0) - (popupSize.Height / 2.0) - Math.Abs(offset.Y * 2);
          break;
        // A PlacementMode value outside the listed cases throws instead of placing the popup.
        default:
          throw new ArgumentOutOfRangeException();
      }

      var placement1 = new Point(x, y);
      return (new[] { new CustomPopupPlacement(placement1, PopupPrimaryAxis.Horizontal) });
    }

    private void PART_Popup_Table_OnIsKeyboardFocusWithinChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
      if (sender is Popup popup)
      {
        // Focus leaving the popup closes it, except when focus moved into the toggle button.
        if (!popup.IsKeyboardFocusWithin)
        {
          if (!ToggleButtonPopupBox.IsKeyboardFocusWithin)
          {
            ClosePopup();
          }
        }
        else
        {
          // When focus enters the popup and nothing is selected, the first item is selected so
          // that Space or Return has an item to report; an empty list stays unselected.
          if (ListViewTables.SelectedIndex == -1 && ListViewTables.Items.Count > 0)
          {
            ListViewTables.SelectedIndex = 0;
          }
        }
      }
    }

    public void OpenPopup()
    {
      // A hidden or collapsed control does not open its drop-down.
      if (Visibility == Visibility.Visible)
      {
        IsDropDownOpen = true;
      }
    }

    public void ClosePopup()
    {
      IsDropDownOpen = false;
    }

    private void SearchBox_OnTextChanged(object sender, TextChangedEventArgs e)
    {
      SearchTextChanged?.Invoke(this, new PopupBoxSearchTextChangedEventArgs() { Text = SearchBox.Text });
    }

    /// <summary>
    /// Fetch handlers run before the popup opens.
    /// </summary>
    private void ButtonFetch_OnClick(object sender, RoutedEventArgs e)
    {
      Fetch?.Invoke(sender, e);
      OpenPopup();
    }

    private void ExpressionBox_OnPreviewKeyUp(object sender, KeyEventArgs e)
    {
      if (e.Key == Key.Escape)
      {
        ClosePopup();
        e.Handled = true;
        ToggleButtonPopupBox.Focus();
      }
      // Return fetches as the button does, but passes null as the event args that Fetch handlers
      // receive.
      if (e.Key == Key.Return)
      {
        e.Handled = true;
        ButtonFetch_OnClick(sender, null);
      }
    }

    private void SearchBox_OnPreviewKeyUp(object sender, KeyEventArgs e)
    {
      if (e.Key == Key.Escape)
      {
        ClosePopup();
        e.Handled = true;
        ToggleButtonPopupBox.Focus();
      }
      // Down moves keyboard focus from the search box into the list.
      if (e.Key == Key.Down)
      {
        e.Handled = true;
        ListViewTables.Focus();
      }
      if (e.Key == Key.Return)
      {
        e.Handled = true;
        ButtonFetch_OnClick(sender, null);
      }
    }

    private void PART_Popup_Table_OnClosed(object sender, EventArgs e)
    {
      PopupClosed?.Invoke(this, e);
    }

    private void ExpressionBox_OnTextChanged(object sender, TextChangedEventArgs e)
    {
      // Fetching needs expression text that is not only whitespace.
      ButtonFetch.IsEnabled = !(string.IsNullOrWhiteSpace(ExpressionBox.Text));
    }

    private void ButtonAddNew_OnClick(object sender, RoutedEventArgs e)
    {
      AddNew?.Invoke(sender, e);
    }
  }

  /// <summary>
  /// Arguments for Selected: the chosen list item and whether the popup closes after this
  /// selection.
  /// </summary>
  public class PopupBoxSelectedEventArgs : EventArgs
  {
    public object SelectedObject { get; set; }
    public bool IsClosing { get; set; }
  }

  public class PopupBoxSearchTextChangedEventArgs : EventArgs
  {
    public string Text { get; set; }
  }
}
