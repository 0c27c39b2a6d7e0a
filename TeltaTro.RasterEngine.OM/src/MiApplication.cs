using System;
using TeltaTro.Types;

namespace TeltaTro.RasterEngine.OM
{
    /// <summary>
    /// Static holders set by the add-in when the host loads it: the application object, its events and the
    /// error reporter.
    /// </summary>
    public static class MiApplication
    {
        public static IGartaTix MiApp;

        /// <summary>The host's events as the add-in receives them (set by the add-in when it is loaded).</summary>
        public static IEventsCommon MiAppEvents;

        private static readonly MiExceptionUtility _exceptionUtility = new MiExceptionUtility();

        /// <summary>Shows errors to the user.</summary>
        public static MiExceptionUtility ExceptionUtility
        {
            get { return _exceptionUtility; }
        }
    }

    /// <summary>
    /// Shows an error to the user in a message box.
    /// </summary>
    public class MiExceptionUtility
    {
        /// <summary>
        /// Shows the exception's message (with the messages of its inner exceptions).
        /// </summary>
        public void DisplayMessage(Exception ex)
        {
            if (ex == null)
                return;
            var message = ex.Message;
            for (var inner = ex.InnerException; inner != null; inner = inner.InnerException)
            {
                message += Environment.NewLine + inner.Message;
            }
            System.Windows.MessageBox.Show(message, UI.Resources.Strings.ResourceManager.GetString("Ribbon_RasterTab"),
                System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
        }
    }
}
