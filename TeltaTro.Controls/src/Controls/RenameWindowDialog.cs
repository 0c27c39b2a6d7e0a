/*
 * Rename prompt bound to itself: WindowName holds the typed text, NotEmpty is derived from it, and
 * the buttons close the dialog with DialogResult true or false.
 */
using TeltaTro.MelsaNex.Base;
using System;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace TeltaTro.Controls
{
  /// <summary>
  /// Interaction logic for RenameWindowDialog.xaml
  /// </summary>
  internal partial class RenameWindowDialog : WpfWindow, INotifyPropertyChanged
  {
    private string _name = "";

    public RenameWindowDialog()
    {
      InitializeComponent();

      DataContext = this;
    }


    public string WindowName
    {
      get { return _name; }
      // NotEmpty has no setter of its own, so it is raised here; without this, bindings to it
      // would keep a stale value.
      set
      {
        _name = value;
        OnPropertyChanged("WindowName");
        OnPropertyChanged("NotEmpty");
      }
    }

    public event PropertyChangedEventHandler PropertyChanged;

    public bool NotEmpty
    {
      // Whitespace-only names count as empty, so "  " gives false.
      get { return !String.IsNullOrWhiteSpace(WindowName); }
    }

    protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
    {
      this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    private void BtnRen_Click(object sender, RoutedEventArgs e)
    {
      this.DialogResult = true;
      Close();
    }

    private void BtnCancel_Click(object sender, RoutedEventArgs e)
    {
      this.DialogResult = false;
      Close();
    }

    /// <summary>
    /// Focusing and selecting all lets typing replace the preset name at once.
    /// </summary>
    private void RenameWindowDialog_OnLoaded(object sender, RoutedEventArgs e)
    {
      WinName.Focus();
      WinName.SelectAll();
    }
  }
}
