// Stand-in for the host's TeltaTro.Types assembly: the members 007's controls and commands (part one) call and the
// other stand-in files lack — the open connections the Explorer lists, the add-in tool buttons and custom
// callback parameters of the commands, and the docking host of tool windows.
namespace TeltaTro.Types
{
    /// <summary>An open database connection of the session.</summary>
    public partial interface IConnection
    {
        /// <summary>The connection string the Explorer shows and searches.</summary>
        string ConnectionString { get; }
    }
}

namespace TeltaTro.Types
{
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Input;

    /// <summary>What a tool button of an add-in runs: its control, command, parameter and enable state.</summary>
    public partial class ToolButtonCommandParameter
    {
        public UIElement Control { get; set; }

        public ICommand Command { get; set; }

        public object CommandParameter { get; set; }

        public bool Enabled { get; set; } = true;
    }

    /// <summary>What the core hands a custom MapBasic or OLE/DDE callback command.</summary>
    public partial class CallBackHandlerCommandParam
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public string FullName { get; set; }

        /// <summary>0 calls a MapBasic subroutine; other values are OLE/DDE callbacks.</summary>
        public int Type { get; set; }

        public string Topic { get; set; }

        public string Server { get; set; }

        public System.UIntPtr Handle { get; set; }
    }

    /// <summary>The tool buttons that add-ins put on the ribbon, by id.</summary>
    public partial class AddInControlsEnumerator
    {
        private readonly Dictionary<int, ToolButtonCommandParameter> _toolButtons = new Dictionary<int, ToolButtonCommandParameter>();

        public static AddInControlsEnumerator Instance { get; } = new AddInControlsEnumerator();

        /// <summary>Registers (or replaces) the tool button of an id; a disabled entry is not listed.</summary>
        public void SetToolButton(int id, ToolButtonCommandParameter parameter)
        {
            lock (_toolButtons)
            {
                if (parameter == null)
                    _toolButtons.Remove(id);
                else
                    _toolButtons[id] = parameter;
            }
        }

        public bool IsToolButton(int id)
        {
            lock (_toolButtons)
                return _toolButtons.ContainsKey(id);
        }

        /// <summary>The enabled tool button of an id.</summary>
        public bool TryGetToolButtonValue(int id, out ToolButtonCommandParameter parameter)
        {
            lock (_toolButtons)
            {
                if (_toolButtons.TryGetValue(id, out parameter) && parameter.Enabled)
                    return true;
            }
            parameter = null;
            return false;
        }
    }
}

namespace TeltaTro.Types
{
    using System.Windows.Controls;

    /// <summary>The docking host of a tool window: holds the window's control and its window id.</summary>
    public partial class ToolWindowContainer : ContentControl
    {
        public int WindowId { get; set; }

        /// <summary>The control the tool window shows.</summary>
        public object DocumentContent
        {
            get { return Content; }
            set { Content = value; }
        }
    }
}
