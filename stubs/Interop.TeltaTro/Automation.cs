// Stand-in for the host's COM automation server (type library "TeltaTro"): the application object
// with its running MapBasic programs, each with its global variables and a Do that runs a
// command in the program. Plain managed objects; the commands each program is given are recorded.
using System.Collections;
using System.Collections.Generic;

namespace TeltaTro
{
    /// <summary>The automation application object.</summary>
    public interface ITeltaTro2
    {
        /// <summary>The running MapBasic programs (DMapBasicApplication).</summary>
        IEnumerable MBApplications { get; }
    }

    /// <summary>A running MapBasic program as the dispatch interface shows it.</summary>
    public interface DMapBasicApplication
    {
        string Name { get; }
    }

    /// <summary>A running MapBasic program: its globals and a command entry.</summary>
    public interface IMapBasicApplication
    {
        string Name { get; }

        /// <summary>The program's global variables (DMBGlobal).</summary>
        IEnumerable MBGlobals { get; }

        /// <summary>Runs the command (a sub name or a statement) in the program.</summary>
        void Do(string command);
    }

    /// <summary>A global variable as the dispatch interface shows it.</summary>
    public interface DMBGlobal
    {
        string Name { get; }
    }

    /// <summary>A global variable with its value as text.</summary>
    public interface IMBGlobal
    {
        string Name { get; }

        string Value { get; set; }
    }

    /// <summary>The application object of the stand-in.</summary>
    public class TeltaTroAutomation : ITeltaTro2
    {
        private readonly List<MapBasicApplication> _applications = new List<MapBasicApplication>();

        public List<MapBasicApplication> Applications { get { return _applications; } }

        public IEnumerable MBApplications { get { return _applications; } }
    }

    /// <summary>A MapBasic program of the stand-in: named globals and the commands it was given.</summary>
    public class MapBasicApplication : DMapBasicApplication, IMapBasicApplication
    {
        private readonly List<MBGlobal> _globals = new List<MBGlobal>();
        private readonly List<string> _commands = new List<string>();

        public MapBasicApplication(string name, params string[] globalNames)
        {
            Name = name;
            foreach (string g in globalNames)
                _globals.Add(new MBGlobal(g));
        }

        public string Name { get; private set; }

        public IEnumerable MBGlobals { get { return _globals; } }

        public IList<string> Commands { get { return _commands; } }

        public void Do(string command)
        {
            _commands.Add(command);
        }

        /// <summary>The value of the global with the name (any case), or null.</summary>
        public string GetGlobal(string name)
        {
            foreach (MBGlobal g in _globals)
                if (string.Compare(g.Name, name, System.StringComparison.OrdinalIgnoreCase) == 0)
                    return g.Value;
            return null;
        }
    }

    public class MBGlobal : DMBGlobal, IMBGlobal
    {
        public MBGlobal(string name)
        {
            Name = name;
            Value = string.Empty;
        }

        public string Name { get; private set; }

        public string Value { get; set; }
    }
}
