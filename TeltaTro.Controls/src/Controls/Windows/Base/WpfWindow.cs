// The shell's window base classes. The XAML named them in assemblies miui, mibase and micore_ux, none of
// which the repo holds; their one home is here, in TeltaTro.Controls (namespace TeltaTro.MelsaNex.Base).
using System.Windows;

namespace TeltaTro.MelsaNex.Base
{
  /// <summary>
  /// Base of the shell's WPF windows: a window that belongs to the application's main window when both
  /// live on the same thread, so it stays above it and centres on it.
  /// </summary>
  public class WpfWindow : Window
  {
    public WpfWindow()
    {
      var app = System.Windows.Application.Current;
      if (app != null && app.Dispatcher.CheckAccess())
      {
        var main = app.MainWindow;
        if (main != null && !ReferenceEquals(main, this) && main.IsLoaded)
          Owner = main;
      }
    }
  }

  /// <summary>
  /// Base of the shell's modal dialogs: a WpfWindow that shows no taskbar button.
  /// </summary>
  public class WpfModalDialog : WpfWindow
  {
    public WpfModalDialog()
    {
      ShowInTaskbar = false;
    }
  }
}
