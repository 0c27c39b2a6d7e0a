/*
 * Entry point that starts the application on a single-threaded apartment thread with the
 * command-line arguments.
 */
using System;

namespace GartaTix
{
    internal static class MainClass
    {
        [STAThread]
        [global::System.LoaderOptimization(global::System.LoaderOptimization.MultiDomainHost)]
        public static void Main(string[] args)
        {
            App.StartApplication(args);
        }
    }
}
