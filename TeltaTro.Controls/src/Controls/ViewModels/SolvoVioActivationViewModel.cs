/*
 * View model for an activation screen with a single opt-in choice that starts as true.
 * RequireParticipation is read from UsageLoggingController on every access and changes the texts:
 * when it is true, the paragraph gains an evaluation paragraph after a blank line and the button
 * reads OK. The choice reaches UsageLogger.EventLoggingPreference only when SaveActivationValue is
 * called.
 */
using TeltaTro.MelsaNex.SolvoVio;
using TeltaTro.Controls.Properties;

namespace TeltaTro.Controls.ViewModels
{
    public class SolvoVioActivationViewModel : ViewModelBase
    {
        private bool _activateSolvoVio;
        public bool ActivateSolvoVio
        {
            get { return _activateSolvoVio; }
            set
            {
                // PropertyChanged is raised only when the value actually changes.
                if (_activateSolvoVio != value)
                {
                    _activateSolvoVio = value;
                    OnPropertyChanged("ActivateSolvoVio");
                }
            }
        }
        public bool RequireParticipation => UsageLoggingController.RequireParticipation;
        private string _evalText
        {
            get
            {
                if (!RequireParticipation)
                    return string.Empty;
                else
                    return "\n\n" + Resources.SolvoVio_WelcomeScreen_EvalText;
            }
        }

        public string SolvoVioParagraphText
        {
            get { return Resources.SolvoVio_WelcomeScreen_Paragraph1 + _evalText; }
        }

        public string OptInText => RequireParticipation ? Resources.Button_OK : Resources.SolvoVio_OptInButton;

        public SolvoVioActivationViewModel()
        {
            ActivateSolvoVio = true;
        }

        public void SaveActivationValue()
        {
            UsageLogger.EventLoggingPreference = _activateSolvoVio;
        }
    }
}
