/*
 * Hosts the mini toolbar customization UI and guards the dialog's OK button. The constructor picks
 * a view model for the customization type and makes it the DataContext. Loaded initializes the
 * view model and hooks the OK button, and Unloaded unhooks it. DialogOkButton must be set before
 * the control loads, since it is only read in Loaded.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace TeltaTro.Controls
{
    /// <summary>
    /// Interaction logic for MiniToolBarCustomizationControl.xaml
    /// </summary>
    public partial class MiniToolBarCustomizationControl : System.Windows.Controls.UserControl
    {
        public Button DialogOkButton { get; internal set; }

        public MiniToolBarCustomizationViewModel ViewModel { get; private set; }

        public MiniToolBarCustomizationControl(MiniToolBarCustomizationType customizationType)
        {
            InitializeComponent();
            ViewModel = new DefaultMiniToolBarInstanceProvider().GetViewModelInstance(customizationType);
            DataContext = ViewModel;
            Loaded += MiniToolBarCustomizationControl_Loaded;
            Unloaded += MiniToolBarCustomizationControl_Unloaded;
        }

        /// <summary>
        /// Runs on every load, so Init runs again on each reload; Unloaded removes the handler so
        /// it is not attached twice.
        /// </summary>
        void MiniToolBarCustomizationControl_Loaded(object sender, RoutedEventArgs e)
        {
            ViewModel.Init();
            if (DialogOkButton != null)
            {
                DialogOkButton.PreviewMouseUp += DialogOkButton_PreviewMouseUp;
            }
        }

        void MiniToolBarCustomizationControl_Unloaded(object sender, RoutedEventArgs e)
        {
            if (DialogOkButton != null)
            {
                DialogOkButton.PreviewMouseUp -= DialogOkButton_PreviewMouseUp;
            }
        }

        /// <summary>
        /// Validates the name only when the user has changed something; on an invalid name it shows
        /// the view model's message and returns true so the caller can cancel applying.
        /// </summary>
        public bool HasCustomizationNameError()
        {
            bool retVal = false;
            if (ViewModel.HasUserChanges)
            {
                ViewModel.EvaluateValidityOfCustomizationName();
                if (ViewModel.IsThereErrorInCustomizationName)
                {
                    // Cancel the apply.
                    System.Windows.MessageBox.Show(ViewModel.CustomizationNameValidationErrorMessage,
                                                   ViewModel.MiniToolBarCustomizationHeader,
                                                   MessageBoxButton.OK,
                                                   MessageBoxImage.Hand);
                    retVal = true;
                }
            }
            return retVal;
        }

        void DialogOkButton_PreviewMouseUp(object sender, MouseButtonEventArgs e)
        {
            if (HasCustomizationNameError())
            {
                // Handling the preview event stops the mouse-up from reaching the button, so the
                // OK action does not run while the name is invalid.
                e.Handled = true;
            }
        }

        private void TxtCustomizationName_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Swallows Return in the name box so it is not passed on to enclosing elements.
            if (e.Key == Key.Return)
            {
                e.Handled = true;
            }
        }

        private void TxtCustomizationName_KeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                e.Handled = true;
            }
        }
    }
}
