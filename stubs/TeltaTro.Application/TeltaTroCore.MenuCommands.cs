// Stand-in for the native mapping engine's core (TeltaTroCore): the window and table menu commands
// that the shell's ribbon runs as "Run Menu Command N" (Close Table 103, Close All 104, New Browser
// Window 601, New Map Window 602, Clone Window 622). The core has no dialog to pick a table, so
// those that ask for one take the table opened last.
using System.Linq;

namespace TeltaTro.Application
{
    public static partial class TeltaTroCore
    {
        /// <summary>Runs a window or table menu command on the core's tables and windows (under the core's lock).</summary>
        private static void RunWindowTableMenuCommand(int id)
        {
            var table = _tables.Count > 0 ? "\"" + _tables[_tables.Count - 1].Alias + "\"" : null;
            var front = FrontWindow;
            switch (id)
            {
                case 103:
                    if (table != null)
                        Interpret("Close Table " + table);
                    break;
                case 104:
                    Interpret("Close All");
                    break;
                case 601:
                    if (table != null)
                        Interpret("Browse * From " + table);
                    break;
                case 602:
                    if (table != null)
                        Interpret("Map From " + table);
                    break;
                case 622:
                    if (front != null && (front.Type == CoreWindowType.Map || front.Type == CoreWindowType.Browser))
                        AddWindow(front.Type, front.Tables);
                    break;
            }
        }
    }
}
