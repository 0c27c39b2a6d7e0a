using System.ComponentModel;
using System.Windows.Input;
using TeltaTro.Commands;
using TeltaTro.Constants;
using TeltaTro.Controls.ViewModels;
using TeltaTro.MelsaNex.Base;

namespace TeltaTro.Controls.Windows
{
  /// <summary>
  /// Interaction logic for LaunchWindow.xaml
  /// </summary>
  public partial class LaunchWindow : WpfWindow
  {
    private void SolvoVioFinishButton_Click(object sender, System.Windows.RoutedEventArgs e)
    {
      // Both buttons share this handler; only the opt-in button yields true, so any other sender
      // records an opt-out.
      SolvoVioViewModel.ActivateSolvoVio = SolvoVioOptInButton.Equals(sender as System.Windows.Controls.Button);
      // Persisted before closing; closing by the X saves no choice.
      SolvoVioViewModel.SaveActivationValue();
      Close();
    }

    private static int _userExperienceProgramHelpId { get { return ConstantsC.UserExperienceProgramHelpId(); } }

    private void SolvoVioLearnMoreTextBlock_Click(object sender, System.Windows.RoutedEventArgs e)
    {
      HelpCommands.ContextHelp.Execute(_userExperienceProgramHelpId, true);
    }

    protected void OnPropertyChanged(string propertyName)
    {
      PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    /// <summary>
    /// property changed handler for INotifyPropertyChanged
    /// </summary>
    public event PropertyChangedEventHandler PropertyChanged;

    private SolvoVioActivationViewModel _solvoVioViewModel = new SolvoVioActivationViewModel();
    /// <summary>
    /// Binding to implementation of some of the singleton classes from TeltaTro.Application dependency.
    /// Used in the SolvoVio dialog to store and persist ActivateSolvoVio values
    /// </summary>
    public SolvoVioActivationViewModel SolvoVioViewModel {
      get
      {
        return _solvoVioViewModel;
      }
      set
      {
        // PropertyChanged is raised only when a different instance is assigned.
        if( _solvoVioViewModel != value)
        {
          _solvoVioViewModel = value;
          OnPropertyChanged(nameof(SolvoVioViewModel));
        }
      }
    }

    /// <summary>
    /// Constructor
    /// </summary>
    public LaunchWindow()
    {
      InitializeComponent();
    }

    /// <summary>
    /// CloseX_OnMouseLeftButtonUp
    /// </summary>
    private void CloseX_OnMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
    {
      Close();
    }

    private void TitleBar_MouseDown(object sender, MouseButtonEventArgs e)
    {
      // DragMove is valid only while the left button is down.
      if (e.ChangedButton == MouseButton.Left)
      {
        DragMove();
      }
    }
  }
}
