using System;
using System.Collections.Generic;
using System.IO;
using static TeltaTro.MelsaNex.Interop.InteropServices;
using System.Windows.Input; 

namespace LANVARIO.MIPro
{
    /// <summary>
    /// Opens .tab files from the file list. The Ctrl and Shift keys decide whether the table is
    /// also mapped.
    /// </summary>
    public class TeltaTroTabFileLauncher : IFileLauncher
    {
        public const string TABLE_ALIAS_PARAM = "TableAlias";

        public bool CanLaunch(FileLaunchInfo info)
        {
            // Matches only the .tab extension, ignoring case, so "ROADS.TAB" also qualifies.
            return info.FileInfo.Extension.Equals(".tab", StringComparison.InvariantCultureIgnoreCase);
        }

        public List<FileLaunchInfo> Launch(FileLaunchInfo info, ref string tableName)
        {
            string tableAlias = info.GetParam(TABLE_ALIAS_PARAM) as string;

            // The keyboard state is read when Launch runs, not taken from the event that triggered
            // it.
            bool ctrlDown = Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl);
            bool shiftDown = Keyboard.IsKeyDown(Key.LeftShift) || Keyboard.IsKeyDown(Key.RightShift);
            // View Automatic is used only for a plain open. Ctrl and Shift open the table without
            // a view and then add it explicitly; holding both runs both commands.
            bool normalOpen = !(shiftDown || ctrlDown);

            //informational, how this works:
            // normalOpen:			Open Table "<path>.TAB" View Automatic
            // Ctrl - add to view	Add Map Window FrontWindow() Auto Layer "<table>"
            // Shift - do a map:	Map From "<table>"


            string viewAuto = "";
            if (normalOpen) viewAuto = " View Automatic";
            if (string.IsNullOrEmpty(tableAlias))
                TeltaTroApplication.Do("Open Table \"" + info.FileInfo.FullName + "\"" + viewAuto);
            else
            {
                //make a usable, MB compatible table alias
                tableAlias = FixTableAlias(tableAlias);
                TeltaTroApplication.Do("Open Table \"" + info.FileInfo.FullName + "\" As \"" + tableAlias + "\"" + viewAuto);
            }
            // 0 is the most recently opened table, which is the one just opened here.
            tableName = InteropHelper.GetTableInfoName(0);
            if (tableName == null) // opening with the alias failed, open without it
            {
                TeltaTroApplication.Do("Open Table \"" + info.FileInfo.FullName + "\"" + viewAuto);
                tableName = InteropHelper.GetTableInfoName(0);
            }

            // added support for shift and ctrl when double clicking on data file
            if (shiftDown) TeltaTroApplication.Do("Map From \"" + tableName + "\" ");
            if (ctrlDown) TeltaTroApplication.Do("Add Map Window FrontWindow() Auto Layer \"" + tableName + "\" ");


            // Always returns null. Callers receive the opened table only through tableName.
            return null;
        }

        /// <summary>
        /// Uppercases the alias and replaces anything outside A-Z, 0-9 and _ with "_". A leading
        /// digit gets a "_" prefix: " 2nd road " becomes "_2ND_ROAD". Empty input gives an empty
        /// string.
        /// </summary>
        private string FixTableAlias(string origAlias)
        {
            string result = "";
            origAlias = origAlias.Trim().ToUpper();

            for (int i = 0; i < origAlias.Length; i++)
            {
                char curr = origAlias[i];
                if (curr >= '0' && curr <= '9')
                {
                    if (i == 0)
                        result += "_";
                    result += curr;
                }
                else if (curr == '_' || (curr >= 'A' && curr <= 'Z'))
                    result += curr;
                else
                    result += "_";
            }

            return result;
        }
    }
}
