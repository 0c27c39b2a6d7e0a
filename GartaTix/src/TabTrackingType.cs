/*
 * Options for tracking tabs: none, by document window id or type.
 */
namespace GartaTix
{
    public enum TabTrackingType
    {
        None,
        ByDocumentWindowId,
        ByDocumentWindowType
    }
}
