/*
 * A WPF user control that shows version text and subscription-plan text and exposes commands that
 * send menu commands through a command-utilities object. The constructor decides once whether the
 * plan line is visible. Each time the control becomes visible, it rebuilds the plan text and
 * raises PropertyChanged so that bindings refresh. The tech support, help and suggestion commands
 * are created lazily, and each sends a "run menu command" string with a fixed id to the helper. A
 * host can replace the helper through a setter. Hyperlinks are opened through Process.Start, and
 * one click handler logs the link.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Navigation;
using TeltaTro.MelsaNex.Controls;
using TeltaTro.Application;
using TeltaTro.Commands;
using System.Windows.Documents;
using System.Windows.Threading;
using Application = System.Windows.Application;
using TeltaTro.Constants;
using TeltaTro.MelsaNex.SolvoVio;

namespace TeltaTro.Controls.Controls
{
    /// <summary>
    /// Interaction logic for ResourceBarControl.xaml
    /// </summary>
    public partial class ResourceBarControl : UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// This is the target of all three menu commands; it is replaced by the MbCommandUtilities
        /// setter.
        /// </summary>
        private MapBasicCommandUtilities _mbCommandUtilities;
        private ICommand _techSupportCommand;
        private ICommand _helpCommand;
        private ICommand _suggestionsCommand;
        /// <summary>
        /// Because this field is static, one SystemInfoCommands instance is shared by every
        /// ResourceBarControl and is created on first access.
        /// </summary>
        private static SystemInfoCommands _sysInfoCommand;
        /// <summary>
        /// Starts collapsed and changes only in the constructor, so it needs no change
        /// notification.
        /// </summary>
        private Visibility _subscriptionPlanStringVisibility = Visibility.Collapsed;

        /// <summary>
        /// Parameterless path used by XAML; passing null makes the other constructor build its own
        /// helper.
        /// </summary>
        public ResourceBarControl() : this(null) { }

        public ResourceBarControl(MapBasicCommandUtilities mbCommandUtilities)
        {
            if (ConstantsC.IsSubscription())
            {
                _subscriptionPlanStringVisibility = Visibility.Visible;
            }

            IsVisibleChanged += OnIsVisibleChanged;
            InitializeComponent();
            // Dispatcher.CurrentDispatcher belongs to the thread running the constructor, so a
            // default helper is tied to the thread that created the control.
            _mbCommandUtilities = mbCommandUtilities ?? new MapBasicCommandUtilities(Dispatcher.CurrentDispatcher);
        }

        private void OnIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            if (IsVisible && ConstantsC.IsSubscription())
            {
                // The plan text is rebuilt on every show, so a plan value that changed while the
                // control was hidden appears. The property's auto-setter raises nothing, hence the
                // explicit notification on the next line.
                SubscriptionPlanString = String.Format(TeltaTro.Controls.Properties.Resources.WelcomeWindow_ResourceBar_SubscriptionPlan_Format, TeltaTroConstants.SubscriptionPlan);
                OnPropertyChanged(nameof(SubscriptionPlanString));
            }
        }

        public string UpdateString
        {
            get
            {
                // The version text is built fresh on each read and never raises a change
                // notification, so a binding shows the version as of the moment it read the
                // property.
                return String.Format(TeltaTro.Controls.Properties.Resources.WelcomeWindow_ResourceBar_VersionMessage_Text, MICore.Instance.CoreController.GetVersionDisplayString());
            }
        }

        public Visibility SubscriptionPlanStringVisibility => _subscriptionPlanStringVisibility;

        public string SubscriptionPlanString { get; internal set; }

        /// <summary>
        /// Write-only. Commands run after this assignment go through the new helper instead of the
        /// one chosen in the constructor.
        /// </summary>
        public MapBasicCommandUtilities MbCommandUtilities
        {
            set { _mbCommandUtilities = value; }
        }

        private void Hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            // Starts the absolute URI through the shell, which opens it with the system's default
            // handler. Marking the event handled stops it routing further.
            Process.Start(new ProcessStartInfo(e.Uri.AbsoluteUri));
            e.Handled = true;
        }

        public ICommand TechSupportCommand
        {
            // Created on first read and then cached, so every binding gets the same command
            // instance.
            get { return _techSupportCommand ?? (_techSupportCommand = new RelayCommand(OpenTechSupport)); }
        }

        /// <summary>
        /// The command handler is async void, so the awaited call runs without the command caller
        /// waiting for it. The fixed id is formatted into the command text, giving "run menu
        /// command 1208".
        /// </summary>
        private async void OpenTechSupport(object o)
        {
            var techsupportCommand = string.Format("run menu command {0}", 1208);
            await _mbCommandUtilities.Do(true, false, techsupportCommand);
        }

        public ICommand HelpCommand
        {
            get { return _helpCommand ?? (_helpCommand = new RelayCommand(OpenHelp)); }
        }

        private async void OpenHelp(object o)
        {
            var helpCommand = string.Format("run menu command {0}", 1202);
            await _mbCommandUtilities.Do(true, false, helpCommand);
        }

        public ICommand SuggestionCommand
        {
            get { return _suggestionsCommand ?? (_suggestionsCommand = new RelayCommand(OpenSuggestion)); }
        }

        private async void OpenSuggestion(object o)
        {
            var helpCommand = string.Format("run menu command {0}", 1219);
            await _mbCommandUtilities.Do(true, false, helpCommand);
        }

        public static SystemInfoCommands SysInfoCommand
        {
            get { return _sysInfoCommand ?? (_sysInfoCommand = new SystemInfoCommands()); }
        }

        #region Property Changed Event

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName supplies the calling property's name when no name is passed.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName]string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion

        private void HyperOpenSdMurl_OnClick(object sender, RoutedEventArgs e)
        {
            // A sender that is not a Hyperlink yields a null uri, and that null is passed on to
            // the logger.
            var uri = (sender as Hyperlink)?.NavigateUri.AbsoluteUri;
            UsageLogger.LogHyperlinkNavigateEvent(uri);
        }
    }
}
