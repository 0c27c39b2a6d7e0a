/*
 * Closes only those query tables in the assigned Catalog whose alias is the word Query followed by
 * digits, leaving other query tables open. It reports itself executable only while such a table
 * exists, and while Catalog is null it does nothing and stays disabled.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using TeltaTro.Commands;
using TeltaTro.Controls.Properties;
using TeltaTro.Types.Data;

namespace TeltaTro.Controls.Commands
{
    [Serializable]
    public class QueryCloseUnnamedCommand : MapBasicRunMenuCommand
    {
        public QueryCloseUnnamedCommand(string text, string name, int cmdId, System.Windows.Input.InputGestureCollection inputGestureCollection)
            : base(cmdId, name, inputGestureCollection)
        {
            Text = text;
            // Allows at most one input gesture and a non-negative id, and Text is already set
            // before either check can throw.
            if (inputGestureCollection != null && inputGestureCollection.Count > 1)
            {
                throw (new ArgumentException(Resources.Command_TeltaTroCommand_MultipleKeyGesture_Error, nameof(inputGestureCollection)));
            }
            if (cmdId < 0)
            {
                throw (new ArgumentException(Resources.Command_TeltaTroCommand_CommandId_Error, nameof(cmdId)));
            }
            CommandId = cmdId;
        }

        public ICatalog Catalog { get; set; }

        public override void Execute(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            if (Catalog != null)
            {

                // A copied array is looped instead of the live collection; any exception from
                // matching or closing is swallowed so the remaining tables are still tried.
                foreach (var item in Catalog.Tables.ToArray())
                {
                    if (item.TableType == TableType.Query)
                    {
                        try {
                            if (IsQueryUnNamed(item.Alias))
                                item.Close(true);
                        } catch { }
                    }
                }
            }
        }

        public override bool CanExecute(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
        {
            if (Catalog != null)
            {
                for (int i = 0; i < Catalog.Tables.Count; i++)
                {
                    // Returns true at the first query table whose alias matches, and a null lookup
                    // from a non-Tables collection is skipped.
                    var t = (Catalog.Tables as Tables)?.FromIndexWithoutInit(i);
                    if (t != null && IsQueryUnNamed(t.Alias) && t.TableType == TableType.Query)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        
        private bool IsQueryUnNamed(string tblName)
        {
            // This is a case-sensitive whole-string match: Query12 and Query1 match, while Query,
            // query1, MyQuery1 and Query1a do not.
            return Regex.Match(tblName, @"^(Query)(?:\d+)+$").Success;            
        }
    }
}
