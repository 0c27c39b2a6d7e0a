/*
 * Enumerates the kinds of preference paths.
 */
namespace TeltaTro.Types.MapBasic
{
    public enum PreferencePath
    {
        Table,
        Workspace,
        Mbx,
        Import,
        Sqlquery,
        Themethemplate,
        Miquery,
        Newgrid,
        Crystal,
        Graphsupport,
        //SE-22.3.0 Support Remote Table
        Remotetable = 11,
        Wfstable,
        Wmstable,
        Wmtstable,
        LayoutImages
    }
}
