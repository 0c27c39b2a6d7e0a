// Stand-in for the host's managed bridge (TeltaTro.Application.dll): the pieces 007's commands (part one) call —
// choosing the current custom drawing tool.
using TeltaTro.Constants;

namespace GartaTix
{
    /// <summary>Internal calls of the shell into the core.</summary>
    public static class TeltaTroInternal
    {
        /// <summary>The custom tool last chosen, or 0.</summary>
        public static int CurrentCustomTool { get; private set; }

        /// <summary>Makes a custom tool button the current tool: the core reads its id from the command info.</summary>
        public static void SetCurrentCustomTool(int toolId, ICoreController controller)
        {
            CurrentCustomTool = toolId;
            controller?.SetCmdInfo(ConstantsC.CmdInfoToolBtnId(), toolId);
        }
    }
}
