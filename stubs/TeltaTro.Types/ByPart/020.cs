// Stand-in for the host's TeltaTro.Types object model: the members the raster add-in (020) calls on the ribbon
// controls, the application object and the add-in's MapBasic program.
using System.Windows;

namespace TeltaTro.Types
{
    public partial interface IGartaTix
    {
        /// <summary>Makes the custom map tool <paramref name="toolId"/> the current tool.</summary>
        void SetCurrentCustomTool(int toolId);
    }

    public partial class GartaTixApplicationImpl
    {
        public virtual void SetCurrentCustomTool(int toolId)
        {
            RunMapBasicCommand("Run Menu Command " + toolId);
        }
    }

    public partial interface IMapBasicApplication
    {
        /// <summary>Calls a sub of the MapBasic program with no argument.</summary>
        void CallMapBasicSubroutine(string subName);
    }

    public partial class MapBasicApplication
    {
        public void CallMapBasicSubroutine(string subName)
        {
            CallMapBasicSubroutine(subName, null);
        }
    }

    public partial interface ITeltaTroControls
    {
        /// <summary>Removes every control.</summary>
        void Clear();
    }

    public partial interface IRibbonButtonControl
    {
        /// <summary>The drop-down menu the button sits in sizes itself to the button's text.</summary>
        bool IsAutoSizeFormEnabled { get; set; }

        HorizontalAlignment HorizontalContentAlignment { get; set; }
    }

    public partial class TeltaTroRibbonButton
    {
        public bool IsAutoSizeFormEnabled { get; set; }

        public HorizontalAlignment HorizontalContentAlignment { get; set; } = HorizontalAlignment.Center;
    }

    public partial class TeltaTroSplitButton
    {
        public bool IsAutoSizeFormEnabled { get; set; }

        public HorizontalAlignment HorizontalContentAlignment { get; set; } = HorizontalAlignment.Center;
    }

    public partial interface IRibbonToolButtonControl
    {
        /// <summary>The id the host gave the tool (the menu command id that selects it).</summary>
        int ToolButtonId { get; }
    }

    public partial class TeltaTroRibbonToolButton
    {
        public int ToolButtonId => ControlId;
    }
}

namespace TeltaTro.Types
{
    /// <summary>A control known by its name.</summary>
    public partial interface IControl
    {
        string Name { get; }
    }

    public partial interface ITeltaTroControl : IControl
    {
    }
}
