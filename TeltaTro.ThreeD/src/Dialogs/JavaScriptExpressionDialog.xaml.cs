/*
 * A WPF dialog for editing a script expression, with its own instance as the binding source so
 * that the markup binds straight to Caption, Expression, Datasource and ErrorText. Static fields
 * carry the window's placement from one instance to the next: Closing stores it and Loaded
 * restores it, except on the first load in the process. Double-clicking a column in the list, or
 * pressing Return or Space on it, inserts a reference built from the object alias and the column
 * name into the expression box. The help button opens the topic given to the constructor, and it
 * is hidden when that topic is blank.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Input;
using TeltaTro.ThreeD.Api;
using TeltaTro.ThreeD.Properties;



namespace TeltaTro.ThreeD.Dialogs
{
    /// <summary>
    /// Interaction logic for JavaScriptExpressionDialog.xaml
    /// </summary>
    public partial class JavaScriptExpressionDialog : Window, INotifyPropertyChanged
    {
        /// <summary>
        /// Shared by every instance; stays false until the first dialog in the process has loaded,
        /// so that dialog keeps its default placement instead of taking the zeroed fields below.
        /// </summary>
        private static bool _wndInitDefault;
        /// <summary>
        /// Placement of the most recently closed dialog, written in Closing and read by the next
        /// instance's Loaded handler.
        /// </summary>
        private static double _windowTop ;
        private static double _windowLeft;
        private static double _windowHeight;
        private static double _windowWidth ;
        private string _caption = string.Empty;
        private string _errorText;
        private string _expression ;
        /// <summary>
        /// Prefix for inserted column references; with the default "f" and a column named Height,
        /// the inserted text is "f.properties.Height".
        /// </summary>
        private string _objectAlias;
        private Datasource _datasource;
        /// <summary>
        /// Help topic; an empty or whitespace value collapses the help button in the constructor.
        /// </summary>
        private readonly string _topic;

        public event PropertyChangedEventHandler PropertyChanged;

        public string Caption
        {
            get => _caption;
            set
            {
                _caption = value;
                OnPropertyChanged(nameof(Caption));
            }
        }

        public string Expression
        {
            get => _expression;
            set
            {
                _expression = value;
                OnPropertyChanged(nameof(Expression));
            }
        }

        public Datasource Datasource
        {
            get => _datasource;
            set
            {
                // Equal values return early so that bindings get no redundant notification; the
                // static Equals also handles null on either side.
                if (Equals(value, _datasource)) return;
                _datasource = value;
                OnPropertyChanged(nameof(Datasource));
            }
        }


        public string ErrorText
        {
            get => _errorText;
            set
            {
                if (value == _errorText) return;
                _errorText = value;
                OnPropertyChanged(nameof(ErrorText));
            }
        }



        public JavaScriptExpressionDialog(string objectAlias = "f", string helpTopic = "heightexpression")
        {
            _objectAlias = objectAlias;
            _topic = helpTopic;
            // Set before InitializeComponent so that bindings created from the markup already find
            // this instance as their source.
            this.DataContext = this;
            InitializeComponent();
            if (string.IsNullOrWhiteSpace(_topic))
            {
                HelpButton.Visibility = Visibility.Collapsed;
            }
        }


        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Setting DialogResult on a window shown with ShowDialog ends the modal loop; if
                // the window was not shown modally, WPF throws, and the message is shown instead.
                DialogResult = true;
                Close();
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, Properties.Resources.IDS_ADDIN_NAME);

            }
        }

        /// <summary>
        /// CallerMemberName fills in the caller's name when no argument is passed; the setters here
        /// pass nameof explicitly.
        /// </summary>
        public void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private void JavaScriptExpressionDialog_OnLoaded(object sender, RoutedEventArgs e)
        {
            // The first dialog only arms the flag and returns, so later dialogs reopen where the
            // previous one closed.
            if (!_wndInitDefault)
            {
                _wndInitDefault = true; 
                return;
            }
           
           
            Top = _windowTop ;
            Left = _windowLeft;
            Height = _windowHeight;
            Width = _windowWidth ;
           



        }

        private void JavaScriptExpressionDialog_OnClosing(object sender, CancelEventArgs e)
        {
            // Runs on every close, including cancel, so the next dialog restores this placement.
            _windowTop = Top;
            _windowLeft = Left ;
            _windowHeight = Height ;
            _windowWidth = Width ;

        }

        private void ListBoxColumns_OnMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (ListBoxColumns.SelectedItem is Column col)
            {
                // Replaces the current selection in the text box, or inserts at the caret when
                // nothing is selected.
                TextBoxExpression.SelectedText = _objectAlias + ".properties." + col.Name;
            }
        }
        private void ListBoxColumns_OnKeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return || e.Key == Key.Space)
            {
                // Marked handled even when no column is selected, so these keys do not go on to
                // the list box's own handling.
                e.Handled = true;
                if (ListBoxColumns.SelectedItem is Column col)
                {
                    TextBoxExpression.SelectedText = _objectAlias + ".properties." + col.Name;
                }
            }

        }

        private void HelpButton_OnClick(object sender, RoutedEventArgs e)
        {
            AlvoMex_Addin.OpenHelp(_topic);
        }
    }
}
