// Base of the view models (INotifyPropertyChanged); the code names it without a home in the repo.
using System.ComponentModel;
using System.Runtime.CompilerServices;
using TeltaTro.Controls.Annotations;

namespace TeltaTro.Controls
{
  public abstract class ViewModelBase : INotifyPropertyChanged
  {
    public event PropertyChangedEventHandler PropertyChanged;

    [NotifyPropertyChangedInvocator]
    public virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
    {
      PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
  }
}
