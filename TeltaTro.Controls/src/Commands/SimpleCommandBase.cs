using TeltaTro.Controls.Properties;
using System;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using Syncfusion.Windows.Tools.Controls;
using TeltaTro.StyleResources.Converters;

namespace TeltaTro.Commands
{
    /// <summary>
    /// Represents a simple class of commands that can be executed when user selects a menu item or tool.
    /// </summary>
    public abstract class SimpleCommandBase : ICommand
    {
        /// <summary>
        /// Represents the format string which contains the command name used to access the resources.
        /// </summary>
        public const string ResourceFormat = "Command_{0}_{1}";
        /// <summary>
        /// Gives, for example, "Cut (Ctrl+X)" from a description and a gesture.
        /// </summary>
        private const string _toolTipDescriptionFormat = "{0} ({1})";
        /// <summary>
        /// Static, so one cached width serves all tooltips.
        /// </summary>
        private static double? _tipWidth;
        private string _toolTipDescription = string.Empty;
        private string _toolTipDisabledText;

        /// <summary>
        /// Determines whether this command can be executed.
        /// </summary>
        /// <param name="parameter">Additional parameter.</param>
        /// <returns>True if the command can be executed.</returns>
        public abstract bool CanExecute(object parameter);

        /// <summary>
        /// Executes this command.
        /// </summary>
        /// <param name="parameter">Additional parameter.</param>
        public abstract void Execute(object parameter);

        /// <summary>
        /// Gets or sets the large icon image resource name of this command.
        /// </summary>
        public string LargeIcon { get; set; }

        /// <summary>
        /// Gets or sets the small icon resource name of this command.
        /// </summary>
        public string SmallIcon { get; set; }

        /// <summary>
        /// Gets the static width of the tool tip as dictated by the ScreenTip_Width resource.
        /// </summary>
        public static double TipWidth
        {
            get
            {
                // The width is read and parsed once, on first access, and then shared by every
                // command for the life of the process. If the resource does not parse as a number,
                // 175 is used.
                if (_tipWidth == null)
                {
                    double width;
                    if (double.TryParse(Controls.Properties.Resources.ScreenTip_Width, out width))
                    {
                        _tipWidth = width;
                    }
                    else
                    {
                        _tipWidth = 175;
                    }
                }

                return (double)_tipWidth;
            }
        }

        /// <summary>
        /// Gets the tool tip of this command.
        /// </summary>
        public string ToolTipText { get; set; }

        /// <summary>
        /// Gets the input gesture text representing the key combination such as CTRL+X of this command.
        /// </summary>
        public string InputGestureText { get; set; }

        /// <summary>
        /// Gets the new tool tip that is assigned to this command.
        /// </summary>
        public ToolTip ToolTip { get; set; }
        
        /// <summary>
        /// Creates and Gets the screen tip tool tip that contains the ToolTipText and the nested formatting.
        /// </summary>
        /// <param name="description">The description.</param>
        /// <param name="tooltipText">The tool tip text.</param>
        /// <param name="disabledText">The text when disabled.</param>
        /// <returns>The new screen tip.</returns>
        internal static ToolTip GetScreenTip(string description, string tooltipText, string disabledText)
        {
            ScreenTip screenTip = new ScreenTip
            {
                Description = description,
                HelpText = Controls.Properties.Resources.Command_ToolTip_HelpText,
            };

            StackPanel sp = new StackPanel();

            TextBlock disabledTB = new TextBlock
            {
                Width = TipWidth,
                FontSize = 11,
                HorizontalAlignment = HorizontalAlignment.Left,
                Foreground = new SolidColorBrush(Color.FromArgb(255, 76, 76, 76))
            };
            // Visibility follows IsEnabled of the element the nearest enclosing ScreenTip is
            // placed on, not this command's CanExecute.
            Binding disabledBinding = new Binding
            {
                RelativeSource = new RelativeSource(
                RelativeSourceMode.FindAncestor, typeof(ScreenTip), 1),
                Path = new PropertyPath("PlacementTarget.IsEnabled"),
                Converter = new BoolToInvertedVisibilityConverter()
            };
            disabledTB.TextWrapping = TextWrapping.Wrap;
            // The trailing line break separates the disabled note from the tooltip text below it.
            disabledTB.Inlines.Add(new System.Windows.Documents.Run(disabledText));
            disabledTB.Inlines.Add(new System.Windows.Documents.LineBreak());
            sp.Children.Add(disabledTB);
            disabledTB.SetBinding(UIElement.VisibilityProperty, disabledBinding);

            TextBlock tb = new TextBlock
            {
                Text = tooltipText,
                FontSize = 11,
                Width = TipWidth,
                HorizontalAlignment = HorizontalAlignment.Left,
                Foreground = new SolidColorBrush(Color.FromArgb(255, 76, 76, 76)),
                TextWrapping = TextWrapping.Wrap
            };

            // Blank or whitespace text is collapsed so it takes no space under the disabled note.
            if (tb.Text == null || tb.Text.Trim().Length == 0)
            {
                tb.Visibility = Visibility.Collapsed;
            }

            sp.Children.Add(tb);
            
            screenTip.Content = sp;

            return screenTip;
        }

        /// <summary>
        /// Occurs when changes occur that affect whether the command can execute.
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            // Handlers are not stored, so subscribers never receive this event from this class.
            add
            {
                // Currently do nothing
            }

            remove
            {
                // Currently do nothing
            }
        }

        /// <summary>
        /// Gets or sets the name of the command.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the text of the command.
        /// </summary>
        public string Text { get; set; }

        /// <summary>
        /// Gets or sets the category (if any) to associate the command with.
        /// </summary>
        public string Category { get; set; }

        /// <summary>
        /// Gets and Sets the tooltip description.
        /// </summary>
        public string ToolTipDescription
        {
            get
            {
                return _toolTipDescription;
            }

            set
            {
                _toolTipDescription = value;
                // The shortcut is appended only if InputGestureText was set before this setter
                // runs. The regex drops a trailing parenthesised part, so "Cut (Ctrl+X)" with
                // gesture "Ctrl+Shift+X" becomes "Cut (Ctrl+Shift+X)". Text with no "(" is kept
                // whole, so "Cut" becomes "Cut (Ctrl+X)".
                if (!string.IsNullOrWhiteSpace(InputGestureText) && !string.IsNullOrWhiteSpace(value))
                {
                    // Create the InputGestureText
                    _toolTipDescription = string.Format(
                        _toolTipDescriptionFormat,
                        Regex.Replace(value, @"([\w\s]+\w+)([\s]*)(\()(.+)", "$1"), // Remove the Hotkey from the end
                        InputGestureText);
                }
            }
        }

        /// <summary>
        /// Gets the tool tip disabled text.
        /// </summary>
        public string ToolTipDisabledText
        {
            get
            {
                return _toolTipDisabledText;
            }

            internal set
            {
                // A non-blank resource override wins over the assigned value. For Name "Cut" the
                // key is "Command_Cut_ToolTip_DisabledText". Without a Name the value is stored as
                // given, possibly null.
                if (!string.IsNullOrWhiteSpace(Name))
                {
                    string formatString = GartaTixResourceManager.GetOverrideString(
                        string.Format(ResourceFormat, Name, "ToolTip_DisabledText"));

                    if (!string.IsNullOrWhiteSpace(formatString))
                    {
                        value = formatString;
                    }
                }

                _toolTipDisabledText = value;
            }
        }

        /// <summary>
        /// Creates the screen tip of this command.
        /// </summary>
        internal void CreateScreenTip()
        {
            // The tip is built from the current property values. Later changes to the description
            // or texts show only after this is called again.
            ToolTip = GetScreenTip(ToolTipDescription, ToolTipText, ToolTipDisabledText);
        }
    }
}
