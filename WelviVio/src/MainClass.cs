using System;

namespace WelviVio
{
    /// <summary>
    /// Entry point of the program: App.StartApplication parses the options, creates the uploader and
    /// either uploads at once (/NoUI) or shows MainWindow.
    /// </summary>
    public static class MainClass
    {
        [STAThread]
        public static void Main(string[] args)
        {
            App.StartApplication(args);
        }
    }
}
