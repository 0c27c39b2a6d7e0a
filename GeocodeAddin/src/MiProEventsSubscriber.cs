/*
 * Sends host table, selection, workspace and help events to the MiTableListManager singleton so
 * its table list follows what is open in the host. Subscribe and UnSubscribe attach and detach the
 * same seven static handlers. Both read MiApplication.MiAppEvents, so they need Initialize to have
 * run first. Calling Subscribe twice attaches each handler twice, so every event would update the
 * list twice.
 */
using TeltaTro.Types;
using System;

namespace GeocodeAddin
{
  class MiProEventsSubscriber
  {
    public static void Subscribe()
    {
      MiApplication.MiAppEvents.TableClosed += MiAppEvents_TableClosed;
      MiApplication.MiAppEvents.TableOpened += MiAppEvents_TableOpened;
      MiApplication.MiAppEvents.CloseAllExecuted += MiAppEvents_CloseAllExecuted;
      MiApplication.MiAppEvents.TableRenamed += MiAppEvents_TableRenamed;
      MiApplication.MiAppEvents.SelectionChanged += MiAppEvents_SelectionChanged;
      MiApplication.MiAppEvents.WorkspacesOpened += MiAppEvents_WorkspacesOpened;
      MiApplication.MiAppEvents.HelpExecuted += MiAppEvents_HelpExecuted;

    }

    private static void MiAppEvents_HelpExecuted(object sender, ITeltaTroControl e)
    {
      try
      {
        // A null argument or an identifier that is not an int becomes 0 and is ignored, so only
        // identifier 10007 opens help.
        var HelpID = e?.ContextHelpIdentifier as int?;
        if (HelpID.GetValueOrDefault() == 10007)
        {
          //If user clicked Geocoding from Help Menu
          MiApplication.MiApp.OpenHelp(10007);
        }
      }
      catch { }
    }


    private static void MiAppEvents_WorkspacesOpened(object sender, WorkSpaceEventArgs e)
    {
      // Refresh only adds tables missing from the list; tables that are gone from the host are not
      // removed here.
      MiTableListManager.Instance.Refresh();
    }

    private static void MiAppEvents_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      MiTableListManager.Instance.UpdateTableSelectionChanged(e);
    }

    private static void MiAppEvents_TableRenamed(object sender, TableRenameEventArgs e)
    {
      MiTableListManager.Instance.RenameTable(e.OldTableAlias, e.NewTableAlias);
    }

    private static void MiAppEvents_CloseAllExecuted(object sender, EventArgs e)
    {
      MiTableListManager.Instance.Clear();
    }

    /// <summary>
    /// Detaching works only against the same MiAppEvents instance the handlers were attached to,
    /// because it removes the same static method delegates.
    /// </summary>
    public static void UnSubscribe()
    {

      MiApplication.MiAppEvents.TableClosed -= MiAppEvents_TableClosed;
      MiApplication.MiAppEvents.TableOpened -= MiAppEvents_TableOpened;
      MiApplication.MiAppEvents.CloseAllExecuted -= MiAppEvents_CloseAllExecuted;
      MiApplication.MiAppEvents.TableRenamed -= MiAppEvents_TableRenamed;
      MiApplication.MiAppEvents.SelectionChanged -= MiAppEvents_SelectionChanged;
      MiApplication.MiAppEvents.WorkspacesOpened -= MiAppEvents_WorkspacesOpened;
      MiApplication.MiAppEvents.HelpExecuted -= MiAppEvents_HelpExecuted;
    }

    /// <summary>
    /// AddTable drops aliases that are not supported input tables, so not every opened table
    /// reaches the list.
    /// </summary>
    private static void MiAppEvents_TableOpened(object sender, TableEventArgs e)
    {
      MiTableListManager.Instance.AddTable(e.TableAlias);
    }

    private static void MiAppEvents_TableClosed(object sender, TableEventArgs e)
    {
      MiTableListManager.Instance.RemoveTable(e.TableAlias);
    }
  }
}
