using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Media;

namespace TeltaTro.Controls
{
    /// <summary>
    /// The column a task or notification list is sorted by.
    /// </summary>
    public enum SortColumn
    {
        TaskName,
        StartTime,
        EndTime,
        TimeElapsed,
        CurrentStatus
    }
}

namespace TeltaTro.Controls.Controls
{
    /// <summary>
    /// Where a PopupBox opens its popup, relative to the box.
    /// </summary>
    public enum PopupBoxPlacementMode
    {
        BottomAndAlignLeftEdges,
        BottomAndAlignRightEdges,
        BottomAndAlignCentres,
        TopAndAlignLeftEdges,
        TopAndAlignRightEdges,
        TopAndAlignCentres,
        LeftAndAlignTopEdges,
        LeftAndAlignBottomEdges,
        LeftAndAlignMiddles,
        RightAndAlignTopEdges,
        RightAndAlignBottomEdges,
        RightAndAlignMiddles
    }
}

namespace TeltaTro.MelsaNex.Controllers
{
    /// <summary>
    /// The MapBasic window as its controller sees it.
    /// </summary>
    public interface IMapBasicView
    {
        /// <summary>The text of the window.</summary>
        string Text { get; set; }

        /// <summary>Reads the MapBasic window preferences again.</summary>
        void ApplyPreferences();

        /// <summary>Sets the font and colour of the editor.</summary>
        void SetFont(string fontFamily, double fontSize, bool italic, bool bold, Color fgColor);

        /// <summary>Echoes a command the core ran.</summary>
        void EventsOnPostCommand(object sender, string s);
    }

    /// <summary>
    /// The shell's controller of the MapBasic window.
    /// </summary>
    public interface IMapBasicController
    {
        /// <summary>Applies the MapBasic window font of the preferences to the view.</summary>
        void SetFont();
    }
}

namespace TeltaTro.MelsaNex.Validation
{
    /// <summary>
    /// Base of view models that notify property changes and report validation errors by property.
    /// </summary>
    public abstract class ModelValidation : INotifyPropertyChanged, IDataErrorInfo
    {
        private readonly System.Collections.Generic.Dictionary<string, string> _errors = new System.Collections.Generic.Dictionary<string, string>();

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>Sets (or, with null or empty text, clears) the error of a property.</summary>
        protected void SetError(string propertyName, string error)
        {
            if (string.IsNullOrEmpty(error))
            {
                _errors.Remove(propertyName);
            }
            else
            {
                _errors[propertyName] = error;
            }
            OnPropertyChanged(nameof(HasErrors));
        }

        public bool HasErrors => _errors.Count > 0;

        public string this[string columnName] => columnName != null && _errors.TryGetValue(columnName, out var error) ? error : null;

        public string Error => string.Join(System.Environment.NewLine, _errors.Values);
    }
}
