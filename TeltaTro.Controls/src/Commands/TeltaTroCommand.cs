using System;
using System.ComponentModel;
using System.Windows.Controls;
using System.Windows.Input;
using TeltaTro.Controls.Properties;

namespace TeltaTro.Commands
{
    /// <summary>
    /// Base of the program's commands: a routed UI command that carries the host command id, the texts
    /// and icons shown on ribbon, menu and tooltip, its enable state and its licence flag.
    /// </summary>
    [Serializable]
    public class TeltaTroCommand : RoutedUICommand, ITeltaTroCommand, INotifyPropertyChanged, ICommand
    {
        /// <summary>
        /// Format of the resource keys of a command: Command_{Name}_{Part}.
        /// </summary>
        public const string ResourceFormat = "Command_{0}_{1}";

        protected bool _enabled = true;
        private bool _isChecked;
        private string _toolTipDescription;
        private string _toolTipText;
        private string _toolTipDisabledText;
        private string _displayText;
        private string _smallIcon;
        private string _largeIcon;
        private string _category;
        private string _menuItemText;
        private string _menuItemToggleText;
        private ToolTip _toolTip;
        private EventHandler _canExecuteChanged;

        public TeltaTroCommand()
        {
        }

        public TeltaTroCommand(string text, string name, InputGestureCollection inputGestureCollection)
            : this(text, name, typeof(TeltaTroCommand), inputGestureCollection)
        {
        }

        public TeltaTroCommand(string text, string name, Type ownerType, InputGestureCollection inputGestureCollection)
            : base(text ?? string.Empty, name, ownerType, inputGestureCollection ?? new InputGestureCollection())
        {
        }

        /// <summary>
        /// The host (menu) command id; 0 when the command is not a host command.
        /// </summary>
        public int CommandId { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public string ToolTipDescription
        {
            get => _toolTipDescription;
            set { _toolTipDescription = value; OnPropertyChanged("ToolTipDescription"); }
        }

        public ToolTip ToolTip
        {
            get => _toolTip;
            set { _toolTip = value; OnPropertyChanged("ToolTip"); }
        }

        public string ToolTipText
        {
            get => _toolTipText;
            set { _toolTipText = value; OnPropertyChanged("ToolTipText"); }
        }

        public string ToolTipDisabledText
        {
            get => _toolTipDisabledText;
            set { _toolTipDisabledText = value; OnPropertyChanged("ToolTipDisabledText"); }
        }

        public string DisplayText
        {
            get => _displayText ?? Text;
            set { _displayText = value; OnPropertyChanged("DisplayText"); }
        }

        public string SmallIcon
        {
            get => _smallIcon;
            set { _smallIcon = value; OnPropertyChanged("SmallIcon"); }
        }

        public string LargeIcon
        {
            get => _largeIcon;
            set { _largeIcon = value; OnPropertyChanged("LargeIcon"); }
        }

        public string Category
        {
            get => _category;
            set { _category = value; OnPropertyChanged("Category"); }
        }

        public string MenuItemText
        {
            get => _menuItemText ?? Text;
            set { _menuItemText = value; OnPropertyChanged("MenuItemText"); }
        }

        public string MenuItemToggleText
        {
            get => _menuItemToggleText;
            set { _menuItemToggleText = value; OnPropertyChanged("MenuItemToggleText"); }
        }

        public bool IsChecked
        {
            get => _isChecked;
            set
            {
                if (_isChecked != value)
                {
                    _isChecked = value;
                    OnPropertyChanged("IsChecked");
                }
            }
        }

        public virtual bool Enabled
        {
            get => _enabled;
            set
            {
                if (_enabled != value)
                {
                    _enabled = value;
                    OnPropertyChanged("Enabled");
                }
            }
        }

        /// <summary>
        /// True when the core licenses the user interface control of this command. Without a
        /// controller nothing is licensed.
        /// </summary>
        public bool IsLicensed
        {
            get
            {
                var controller = MapBasicCommand.CommandController;
                return controller != null && controller.IsUIControlLicensed(Name);
            }
        }

        /// <summary>
        /// Runs the command; the shell's command bindings call this.
        /// </summary>
        public virtual void Execute(object sender, ExecutedRoutedEventArgs e)
        {
        }

        /// <summary>
        /// Answers whether the command can run, and puts the answer into <paramref name="e"/>.
        /// </summary>
        public virtual bool CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            if (e != null)
            {
                e.CanExecute = Enabled;
            }
            return Enabled;
        }

        /// <summary>
        /// Raised when the command should be asked again whether it can run: on every
        /// CommandManager requery and on <see cref="RaiseCanExecuteChanged"/>.
        /// </summary>
        public new virtual event EventHandler CanExecuteChanged
        {
            add
            {
                _canExecuteChanged += value;
                CommandManager.RequerySuggested += value;
            }
            remove
            {
                _canExecuteChanged -= value;
                CommandManager.RequerySuggested -= value;
            }
        }

        event EventHandler ICommand.CanExecuteChanged
        {
            add => CanExecuteChanged += value;
            remove => CanExecuteChanged -= value;
        }

        /// <summary>
        /// Tells the controls bound to this command to ask it again.
        /// </summary>
        public virtual void RaiseCanExecuteChanged()
        {
            _canExecuteChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Builds the screen tip of this command from its current description and texts.
        /// </summary>
        public void CreateScreenTip()
        {
            ToolTip = SimpleCommandBase.GetScreenTip(ToolTipDescription, ToolTipText, ToolTipDisabledText);
        }

        /// <summary>
        /// Builds the screen tip of <paramref name="command"/> with the given description and text;
        /// while the command is not licensed its disabled text is the licensing note.
        /// </summary>
        public static ToolTip GetScreenTip(TeltaTroCommand command, string description, string tooltipText, string disabledText, string licensingText)
        {
            string disabled = command != null && !command.IsLicensed ? licensingText : disabledText;
            return SimpleCommandBase.GetScreenTip(description, tooltipText, disabled);
        }

        /// <summary>
        /// Makes the gestures of a key text such as "CTRL+F4"; several gestures are separated by ';'.
        /// Empty or unparsable text gives an empty collection.
        /// </summary>
        public static InputGestureCollection GetGesture(string keyGesture)
        {
            var gestures = new InputGestureCollection();
            if (string.IsNullOrWhiteSpace(keyGesture))
            {
                return gestures;
            }

            var converter = new KeyGestureConverter();
            foreach (var part in keyGesture.Split(';'))
            {
                if (string.IsNullOrWhiteSpace(part))
                {
                    continue;
                }
                try
                {
                    if (converter.ConvertFromInvariantString(part.Trim()) is KeyGesture gesture)
                    {
                        gestures.Add(gesture);
                    }
                }
                catch (Exception)
                {
                    // A gesture the key converter does not know is left out.
                }
            }
            return gestures;
        }

        /// <summary>
        /// The text of resource Command_{name}_{part}, or null.
        /// </summary>
        public static string GetResourceString(string name, string part)
        {
            return GartaTixResourceManager.GetOverrideString(string.Format(ResourceFormat, name, part));
        }
    }
}
