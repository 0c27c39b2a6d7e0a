/*
 * Closes every table of type Query in the assigned Catalog, and reports itself executable only
 * while at least one such table exists. While Catalog is null, the command does nothing and stays
 * disabled.
 */
using System;
using System.Linq;
using TeltaTro.Commands;
using TeltaTro.Controls.Properties;
using TeltaTro.Types.Data;

namespace TeltaTro.Controls.Commands
{
    [Serializable]
    public class QueryCloseAllCommand : MapBasicRunMenuCommand
    {
        public QueryCloseAllCommand(string text, string name, int cmdId, System.Windows.Input.InputGestureCollection inputGestureCollection)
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
                // Loops over a copied array rather than the live collection while closing; a
                // failing close is swallowed so the remaining queries are still tried.
                foreach (var item in Catalog.Tables.ToArray())
                {
                    if (item.TableType == TableType.Query)
                    {
                        try {
                            item.Close(true);
                        }
                        catch { }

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
                    // Stops at the first query table found; if Tables is not a Tables instance,
                    // every lookup is null and the result is false.
                    var t = (Catalog.Tables as Tables)?.FromIndexWithoutInit(i);
                    if (t != null && t.TableType == TableType.Query)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
    }
}
