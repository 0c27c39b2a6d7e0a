/*
 * Starts a help viewer program with a help collection file and remote control turned on, or brings
 * an already running viewer to the front, then sends it a keyword or topic command through its
 * standard input. The process and its open flag are static, so every instance shares one viewer.
 * The Exited handler clears the flag, and CloseHelp kills the process. On any exception,
 * InvokeHelp stores the message in errMessage for ShowErrorMessage and returns false.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace Teltatro.MiPro.Help
{
    public class HelpViewerInvoker
    {
        /// <summary>
        /// Set after Start and cleared by the Exited handler; with _qtAssist it decides whether
        /// InvokeHelp reuses the viewer or starts a new one.
        /// </summary>
        private static bool _processIsOpened;
        private static Process _qtAssist;

        // this is the error message to be displayed, in case of an error in InvokeHelp
        public String errMessage;

        /// <summary>
        /// Joined directly to "assistant.exe", so it needs a trailing path separator.
        /// </summary>
        private String _viewerPath;

        [DllImport("user32.dll")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);
        [DllImport("user32.dll")]
        private static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);
        [DllImport("user32.dll")]
        private static extern bool IsIconic(IntPtr hWnd);

        public HelpViewerInvoker(String viewerPath)
        {
            _viewerPath = viewerPath;
        }

        public Boolean InvokeHelp(String sHelpFile, String topicURL, String keyword)
        {
            try
            {
                if (_processIsOpened && _qtAssist != null)
                {
                    SetForegroundWindow(_qtAssist.MainWindowHandle);
                    if (IsIconic(_qtAssist.MainWindowHandle))
                    {
                        // SW_RESTORE (9)
                        ShowWindow(_qtAssist.MainWindowHandle, 9);
                    }
                }
                else
                {
                    _qtAssist = new Process();
                    String sCommand = _viewerPath + "assistant.exe";
                    // watch for process
                    _qtAssist.EnableRaisingEvents = true;
                    _qtAssist.Exited += process_Exited;

                    _qtAssist.StartInfo.FileName = sCommand;
                    String sFile = Path.GetFileName(sHelpFile);
                    String sPath = Path.GetDirectoryName(sHelpFile);
                    String sCulture = Thread.CurrentThread.CurrentUICulture.Name;
                    // For sHelpFile "C:\help\app.qhc" and UI culture "de-DE", this gives
                    // "C:\help\de-DE\app.qhc"; the original path is used if that file is missing.
                    String file = sPath + "\\" + sCulture + "\\" + sFile;
                    if (!File.Exists(file))
                        file = sHelpFile;
                    _qtAssist.StartInfo.Arguments = "-collectionfile \"" + file +
                                                    "\" -enableRemoteControl";
                    _qtAssist.StartInfo.UseShellExecute = false;
                    _qtAssist.StartInfo.RedirectStandardOutput = true;
                    // Needed so StandardInput below can carry the remote control commands.
                    _qtAssist.StartInfo.RedirectStandardInput = true;
                    _qtAssist.Start();
                    _processIsOpened = true;
                }
                StreamWriter sr = _qtAssist.StandardInput;
                // A non-empty keyword wins; topicURL is sent only when keyword is empty and the
                // URL is not blank.
                if (keyword.Length > 0)
                    sr.WriteLine("activateKeyword " + SanitizeCommandValue(keyword) + ";");
                else if (!String.IsNullOrWhiteSpace(topicURL))
                    sr.WriteLine("setSource " + SanitizeCommandValue(topicURL) + ";");
            }
            catch (Exception err)
            {
                errMessage = err.Message;
                return false;
            }

            return true;
        }

        // keeps a value from ending the remote control command or starting another one
        private static String SanitizeCommandValue(String value)
        {
            // For example, "a;b\nc" becomes "abc".
            return value.Replace(";", String.Empty).Replace("\r", String.Empty).Replace("\n", String.Empty);
        }

        private static void process_Exited(object sender, EventArgs e)
        {
            _processIsOpened = false;
        }

        public static void CloseHelp()
        {
            // Errors from Kill are swallowed; the flag is reset by the Exited handler, not here.
            if (_processIsOpened)
            {
                try
                {
                    _qtAssist.Kill();
                }
                catch (Exception)
                {
                }
            }
        }

        public void ShowErrorMessage()
        {
            MessageBox.Show(errMessage);
        }
    }
}
