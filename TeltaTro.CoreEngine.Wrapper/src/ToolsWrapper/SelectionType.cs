/*
 * Selection modes 0 to 2; MI_SELECTION_NEW is 0 and so the default.
 */
namespace TeltaTro.ToolsWrapper
{
	internal enum SelectionType : int
	{
		MI_SELECTION_NEW = 0,
		MI_SELECTION_ADD_TO = 1,
		MI_SELECTION_REMOVE_FROM = 2
	}
}
