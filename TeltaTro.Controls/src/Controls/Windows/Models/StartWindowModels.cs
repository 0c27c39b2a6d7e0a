// Records of the start window and the projection picker; the code names them without a home in the repo.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using TeltaTro.Types;

namespace TeltaTro.Controls.Models
{
  /// <summary>A recently used file as the start window lists it.</summary>
  public class MruItem
  {
    public MruItem(string name, string path, string toolTip, string imageUri, int index, string group, FileType fileType)
    {
      Name = name;
      Path = path;
      ToolTip = toolTip;
      ImageUri = imageUri;
      Index = index;
      Group = group;
      FileType = fileType;
    }

    public string Name { get; }
    public string Path { get; }
    public string ToolTip { get; }
    public string ImageUri { get; }
    /// <summary>Position in the full MRU list.</summary>
    public int Index { get; }
    public string Group { get; }
    public FileType FileType { get; }

    public override string ToString() => Name;
  }

  /// <summary>The main window's placement (and the kept quick access toolbar items) as the ribbon-state file keeps it.</summary>
  [XmlRoot("RibbonStateParams")]
  public class RibbonStateParams
  {
    public RibbonStateParamsWindowStates RibbonStateParamsWindowStates { get; set; } = new RibbonStateParamsWindowStates();

    /// <summary>Control ids of the quick access toolbar items the user added.</summary>
    public List<int> QATItems { get; set; } = new List<int>();
  }

  public class RibbonStateParamsWindowStates
  {
    public RibbonStateWindowStateList ArrayList { get; set; } = new RibbonStateWindowStateList();
  }

  /// <summary>Top, Left, Width and Height, and whether the window was maximized.</summary>
  public class RibbonStateWindowStateList
  {
    [XmlElement("Double")]
    public double[] Double { get; set; } = new double[4];

    public bool IsWindowMaximized { get; set; }
  }

  /// <summary>A coordinate system in the projection picker.</summary>
  public class ProjectionModel : INotifyPropertyChanged
  {
    private bool _isExpanded;
    private bool _isFavorite;

    public event PropertyChangedEventHandler PropertyChanged;

    /// <summary>Row of the coordinate system in the core's projection list (-1: a custom one).</summary>
    public int Row { get; set; }
    public string Category { get; set; }
    public string OrigCategory { get; set; }
    public string Description { get; set; }
    /// <summary>The CoordSys clause.</summary>
    public string PrjString { get; set; }
    public string EPSG { get; set; }
    public string Name => Description;
    public string DisabledToolTip { get; set; }

    public bool IsExpanded
    {
      get { return _isExpanded; }
      set { if (_isExpanded != value) { _isExpanded = value; OnPropertyChanged(nameof(IsExpanded)); } }
    }

    public bool IsFavorite
    {
      get { return _isFavorite; }
      set { if (_isFavorite != value) { _isFavorite = value; OnPropertyChanged(nameof(IsFavorite)); } }
    }

    protected void OnPropertyChanged(string name)
    {
      PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
    }

    public override string ToString() => Description;
  }
}
