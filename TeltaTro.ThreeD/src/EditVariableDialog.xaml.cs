/*
 * A modal WPF dialog edits a working set of variables for a layer: the constructor deep-copies
 * each of the layer's LayerProperty items into Properties, builds the fixed InputTypes list, then
 * loads the XAML and binds the list box and the edit grid. Selecting an item in the list box sets
 * Property, whose setter picks the matching SelectedType. Choosing a type writes its name and
 * default back into the current property. The add, delete and move buttons change the copied
 * collection and then restore a valid selection, and a running count of validation errors enables
 * or disables OK. Window size and section height are kept in static fields, so the next dialog
 * opens with the same layout.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using JetBrains.Annotations;
using TeltaTro.ThreeD.Api;
using TeltaTro.ThreeD.Helper;
using TeltaTro.ThreeD.Properties;
using TeltaTro.Types;
using SelectionChangedEventArgs = System.Windows.Controls.SelectionChangedEventArgs;

namespace TeltaTro.ThreeD
{
  /// <summary>
  /// Interaction logic for EditVariableDialog.xaml
  /// </summary>
  internal partial class EditVariableDialog : INotifyPropertyChanged
  {
    /// <summary>
    /// Layer passed to the constructor; its properties are copied into Properties rather than
    /// edited in place.
    /// </summary>
    private readonly LayerModel _originalLayer;
    public VariableInputType[] InputTypes { get; set; }

    /// <summary>
    /// Bound to ListBoxProperties; holds the deep copies made in the constructor plus any variables
    /// added in the dialog.
    /// </summary>
    private ObservableCollectionEx<LayerProperty> _properties = new ObservableCollectionEx<LayerProperty>();
    public ObservableCollectionEx<LayerProperty> Properties
    {
      get { return _properties; }
      set
      {
        // Assigning the same collection instance again raises no change notification.
        if (Equals(value, _properties)) return;
        _properties = value;
        OnPropertyChanged();
      }
    }

    /// <summary>
    /// Fixed choices for a property's OutputType; AddVariable's "string" is one of them.
    /// </summary>
    public List<string> OutputTypes { get; set; } = new List<string>()
    {
      "bool", "number", "list", "function", "javascriptexpression", "color", "string"
    };


    /// <summary>
    /// Only loads the XAML; InputTypes stays unset, and Property's setter loops over InputTypes, so
    /// InputTypes must be assigned before Property is set on an instance built this way.
    /// </summary>
    public EditVariableDialog()
    {
      InitializeComponent();
    }

    private LayerProperty _property;
    private VariableInputType _selectedType;
    private int _nErrors;

    public LayerProperty Property
    {
      get
      {
        return _property;
      }
      // Matching is case-insensitive and invariant, so the "string" that AddVariable writes
      // matches the "String" entry. If the property is null or no name matches, SelectedType keeps
      // its previous value. The SelectedType notification is raised before the Property
      // notification.
      set
      {
        _property = value;
        foreach (var type in InputTypes)
        {
          if(_property != null && _property.InputType != null && string.Compare(_property.InputType, type.Name, StringComparison.InvariantCultureIgnoreCase) == 0 )
          {
            SelectedType = type;
            break;
          }
        }
        OnPropertyChanged();
      }
    }

    public VariableInputType SelectedType
    {
      get
      {
        return _selectedType;
      }
      set
      {
        _selectedType = value;
        OnPropertyChanged();
      }
    }

    public LayerModel LayerModel { get; set; }

    /// <summary>
    /// Order matters here: InputTypes must exist before Property is set from Properties[0], and
    /// InitializeComponent must run before the named controls are used.
    /// </summary>
    internal EditVariableDialog([NotNull] LayerModel layer)
    {
      _originalLayer = layer;

      foreach (LayerProperty p in layer.Properties)
      {
        Properties.Add(p.CreateDeepCopy());
      }

      // Integer, SmallInt and LargeInt share the Integer prompt; each DefaultValue is a string
      // that the type-change handler copies into the property.
      InputTypes = new[]
      {
        new VariableInputType() { Name = "String", ToolTip = ThreeD.Properties.Resources.VariableType_String_Description, Prompt = ThreeD.Properties.Resources.VariableType_String_Prompt },
        new VariableInputType() { Name = "List", ToolTip = ThreeD.Properties.Resources.VariableType_List_Description, Prompt = ThreeD.Properties.Resources.VariableType_List_Prompt },
        new VariableInputType() { Name = "Integer", ToolTip = ThreeD.Properties.Resources.VariableType_Integer_Description, Prompt = ThreeD.Properties.Resources.VariableType_Integer_Prompt ,DefaultValue = "0"},
        new VariableInputType() { Name = "SmallInt", ToolTip = ThreeD.Properties.Resources.VariableType_SmallInt_Description, Prompt = ThreeD.Properties.Resources.VariableType_Integer_Prompt , DefaultValue = "0"},
        new VariableInputType() { Name = "LargeInt", ToolTip = ThreeD.Properties.Resources.VariableType_LargeInt_Description, Prompt = ThreeD.Properties.Resources.VariableType_Integer_Prompt , DefaultValue = "0"},
        new VariableInputType() { Name = "Float", ToolTip = ThreeD.Properties.Resources.VariableType_Float_Description, Prompt = ThreeD.Properties.Resources.VariableType_Float_Prompt ,DefaultValue = "0.0"},
        new VariableInputType() { Name = "Logical", ToolTip = ThreeD.Properties.Resources.VariableType_Logical_Description, Prompt = ThreeD.Properties.Resources.DefaultVariablePrompt,DefaultValue = "False" },
        new VariableInputType() { Name = "Date", ToolTip = ThreeD.Properties.Resources.VariableType_Date_Description, Prompt = ThreeD.Properties.Resources.VariableType_Date_Prompt ,DefaultValue = "CurDate()"},
        new VariableInputType() { Name = "JavaScriptExpression", ToolTip = ThreeD.Properties.Resources.VariableType_JavaScriptExpression_Description, Prompt = ThreeD.Properties.Resources.DefaultVariablePrompt, DefaultValue = "" },
      };
      if (Properties.Count > 0) Property = Properties[0];

      InitializeComponent();
      ListBoxProperties.ItemsSource = Properties;
      ListBoxProperties.SelectedIndex = 0;
      // The static fields hold NaN until some dialog has been closed once, so a first dialog keeps
      // the size set in XAML.
      PropertiesRow.Height = SectionHeight;
      if(!double.IsNaN(SavedHeight))
        Height = SavedHeight;
      if(!double.IsNaN(SavedWidth))
        Width = SavedWidth;
      // The DataContext is set last, after Property and SelectedType are chosen, so the grid's
      // bindings read those values on first load.
      EditVariableGrid.DataContext = this;
    }

    /// <summary>
    /// These are static, so all instances of the dialog in the process share them.
    /// </summary>
    private static GridLength SectionHeight { get; set; } = GridLength.Auto;
    private static double SavedWidth = double.NaN;
    private static double SavedHeight = double.NaN;

    /// <summary>
    /// Creates a default string variable. Property is set directly only when this is the first
    /// item; otherwise ButtonAdd_OnClick selects the new last row, and the list box handler moves
    /// Property to it.
    /// </summary>
    private void AddVariable()
    {
      var newLayerProperty = new LayerProperty
      {
        InputType = "string",
        OutputType = "string",
        Key = "key",
        Prompt = ThreeD.Properties.Resources.DefaultVariablePrompt
      };
      Properties.Add(newLayerProperty);
      if (Properties.Count == 1)
      {
        Property = Properties[0];
      }
    }

    /// <summary>
    /// Layout is saved before closing. DialogResult = true tells the caller to accept the edited
    /// copies.
    /// </summary>
    private void btnClick_OK(object sender, RoutedEventArgs e)
    {
      SectionHeight = PropertiesRow.Height;
      SavedHeight = Height;
      SavedWidth = Width;
      DialogResult = true;
      Close();
    }

    /// <summary>
    /// Cancel also saves the layout but leaves DialogResult unset, so the caller sees the dialog as
    /// not accepted.
    /// </summary>
    private void btnClick_Cancel(object sender, RoutedEventArgs e)
    {
      SectionHeight = PropertiesRow.Height;
      SavedHeight = Height;
      SavedWidth = Width;
      Close();
    }

    private void btnClick_Help(object sender, RoutedEventArgs e)
    {
      AlvoMex_Addin.OpenHelp("moreproperties");
    }

    /// <summary>
    /// DefaultValue is always replaced by the type's default, but Value is filled only when it is
    /// blank. For example, switching a property whose Value is "0" from Integer to Float keeps "0"
    /// rather than writing "0.0".
    /// </summary>
    private void ComboBoxType_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      if (SelectedType == null || Property == null)
        return;
      Property.InputType = SelectedType.Name;
      Property.DefaultValue = SelectedType.DefaultValue;

      if (String.IsNullOrWhiteSpace(Property.Value) )
        Property.Value = SelectedType.DefaultValue;
    }

    private void ComboBoxProperties_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
    {
    }

    /// <summary>
    /// Each Added event must be paired with a Removed event; OK stays disabled while the count is
    /// above zero.
    /// </summary>
    private void Validation_OnError(object sender, ValidationErrorEventArgs e)
    {
      if (e.Action == ValidationErrorEventAction.Added)
        _nErrors++;

      if (e.Action == ValidationErrorEventAction.Removed)
        _nErrors--;

      ButtonOk.IsEnabled = _nErrors == 0;
    }

    public event PropertyChangedEventHandler PropertyChanged;
    protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
    {
      PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    /// <summary>
    /// With no selection (SelectedIndex -1), MoveDown can still be enabled when the list has items,
    /// but its click handler rejects index -1.
    /// </summary>
    private void ListBoxProperties_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      // Enable disable buttons 
      ButtonMoveDown.IsEnabled = (ListBoxProperties.SelectedIndex < ListBoxProperties.Items.Count - 1);
      ButtonMoveUp.IsEnabled = (ListBoxProperties.SelectedIndex > 0);
      ButtonDelete.IsEnabled = ListBoxProperties.SelectedIndex >= 0;

      // Set the property if the selected property has been changed externally.
      if (Property != ListBoxProperties.SelectedItem)
      {
        // If nothing is selected, SelectedItem is null, so Property becomes null while
        // SelectedType keeps its last value.
        Property = (LayerProperty)ListBoxProperties.SelectedItem;
      }
    }

    /// <summary>
    /// The new selection is clamped to the new last index. For example, deleting index 2 of 3 items
    /// selects index min(1, 2) = 1. Deleting the only item gives -1, which clears the selection.
    /// </summary>
    private void ButtonDelete_OnClick(object sender, RoutedEventArgs e)
    {

      if (ListBoxProperties.SelectedItem is LayerProperty)
      {
        var index = ListBoxProperties.SelectedIndex;
        Properties.RemoveAt(index);
        index = Math.Min(ListBoxProperties.Items.Count - 1, index);
        ListBoxProperties.SelectedIndex = index;
      }
    }

    private void ButtonAdd_OnClick(object sender, RoutedEventArgs e)
    {
      AddVariable();
      // Set selected index to selected this
      ListBoxProperties.SelectedIndex = ListBoxProperties.Items.Count - 1;
    }

    /// <summary>
    /// The item is removed and reinserted one slot higher, and then reselected. For example, index
    /// 2 moves to 1, and selecting index 1 returns the list selection and Property to the moved
    /// item.
    /// </summary>
    private void ButtonMoveUp_OnClick(object sender, RoutedEventArgs e)
    {
      var index = ListBoxProperties.SelectedIndex;
      if (index < 1)
        return;

      LayerProperty removedProperty = Properties[index];
      Properties.RemoveAt(index);
      Properties.Insert(index - 1, removedProperty);
      ListBoxProperties.SelectedIndex = index - 1;
    }

    /// <summary>
    /// Does nothing when nothing is selected or the last item is selected; otherwise the item is
    /// swapped downward in the same way as a move up.
    /// </summary>
    private void ButtonMoveDown_OnClick(object sender, RoutedEventArgs e)
    {
      var index = ListBoxProperties.SelectedIndex;
      if (index < 0 || index >= ListBoxProperties.Items.Count - 1)
        return;

      var removedProperty = Properties[index];
      Properties.RemoveAt(index);
      Properties.Insert(index + 1, removedProperty);
      ListBoxProperties.SelectedIndex = index + 1;
    }

    private void EditVariableDialog_OnLoaded(object sender, RoutedEventArgs e)
    {
      ListBoxProperties.Focus();
    }

    private void ComboBoxOutputType_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      
    }
  }

  /// <summary>
  /// One entry of InputTypes. Name is compared case-insensitively with LayerProperty.InputType and
  /// is written back to it when chosen; DefaultValue is copied into the property.
  /// </summary>
  internal class VariableInputType
  {
    public string Name { get; set; }
    public string ToolTip { get; set; }
    public string Prompt { get; set; }
    public string DefaultValue { get; set; }
  }

  /// <summary>
  /// Simple display record; Visibility is hard-wired to Visible.
  /// </summary>
  internal class PropertyEntry
  {
    public string Title { get; set; }
    public string Value { get; set; }
    public string ToolTip { get; set; }
    public string Types { get; set; }
    public Visibility Visibility
    {
      get { return Visibility.Visible; }
    }
  }

  /// <summary>
  /// Plain data holder describing a table, with no behaviour of its own.
  /// </summary>
  public class TableModel
  {
    /// <summary>
    /// Name of the table
    /// </summary>
    public string Name { get; set; }

    /// <summary>
    /// URL to the table
    /// </summary>
    public string Uri { get; set; }

    public string Handler { get; set; }

    /// <summary>
    /// CSys for the table
    /// </summary>
    public string CSys { get; set; }

    /// <summary>
    /// True if mi_raster can be used
    /// </summary>
    public bool CanUseMiRaster { get; set; }

    /// <summary>
    /// True if the file is a TIF
    /// </summary>
    public bool IsTif { get; set; }

    /// <summary>
    /// True if the file is a PNG
    /// </summary>
    public bool IsPng { get; set; }


    public string DataFileName { get; set; }
  }
}
