// Example: what the native core does for an add-in that a MapBasic program (.mbx) loads, and no more (the core
// itself is not rebuilt here). In the running shell it makes the add-in class named on the command line, calls its
// Initialize with the shell's own application object and the .mbx name, and calls its Unload when the shell closes.
using System;
using System.IO;
using System.Reflection;
using System.Windows.Threading;
using TeltaTro.Application;
using TeltaTro.Types;

namespace AddInHost
{
    internal static class Program
    {
        /// <summary>AddInHost.exe ADD-IN.dll NAMESPACE.CLASS [NAME.mbx]</summary>
        [STAThread]
        [LoaderOptimization(LoaderOptimization.MultiDomainHost)]
        private static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("AddInHost.exe <add-in .dll> <add-in class> [<.mbx name>]");
                return 1;
            }
            var addInFile = Path.GetFullPath(args[0]);
            var addInType = Assembly.LoadFrom(addInFile).GetType(args[1], true);
            var mbxName = args.Length > 2 ? args[2] : Path.ChangeExtension(Path.GetFileName(addInFile), ".mbx");
            // The add-in's own assemblies (its icons, say) are found next to it.
            AppDomain.CurrentDomain.AssemblyResolve += (s, e) =>
            {
                var file = Path.Combine(Path.GetDirectoryName(addInFile), new AssemblyName(e.Name).Name + ".dll");
                return File.Exists(file) ? Assembly.LoadFrom(file) : null;
            };
            // Once the shell runs, the add-in is loaded into it.
            Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.ApplicationIdle, new Action(() => Load(addInType, mbxName)));
            // The shell starts as GartaTix.exe starts it (MainClass.Main), with its licence check.
            typeof(GartaTix.MainWindow).Assembly.EntryPoint.Invoke(null, new object[] { new string[0] });
            return 0;
        }

        private static void Load(Type addInType, string mbxName)
        {
            var addIn = Activator.CreateInstance(addInType);
            addInType.GetMethod("Initialize", new[] { typeof(IGartaTix), typeof(string) }).Invoke(addIn, new object[] { TeltaTroApplication.Instance, mbxName });
            System.Windows.Application.Current.MainWindow.Closed += (s, e) => addInType.GetMethod("Unload", Type.EmptyTypes).Invoke(addIn, null);
        }
    }
}
