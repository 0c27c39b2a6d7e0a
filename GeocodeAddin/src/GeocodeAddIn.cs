using System.AddIn.Pipeline;
using System.Collections.Generic;
using GeocodeAddin.Properties;
using GeocodeAddin.View;
using TeltaTro.Types;

namespace GeocodeAddin
{
  /// <summary>
  /// The geocoding add-in the host's loader starts: after the base set-up it relays the host's table,
  /// selection, workspace and help events to the table list, and docks the geocoding panel.
  /// </summary>
  public class GeocodeAddIn : GartaTixAddInBase
  {
    private GeoCodeControl _geoCodeControl;
    private IWindowInfo _dockWindow;

    public override void Initialize(IGartaTix teltaTroApplication, string mbxname)
    {
      base.Initialize(teltaTroApplication, mbxname);
      MiProEventsSubscriber.Subscribe();

      Ui.Dispatcher.Invoke(() =>
      {
        _geoCodeControl = new GeoCodeControl();
        var insulator = new NativeHandleContractInsulator(FrameworkElementAdapters.ViewToContractAdapter(_geoCodeControl));
        var properties = new List<KeyValuePair<string, string>>
        {
          new KeyValuePair<string, string>("State", "Dock"),
          new KeyValuePair<string, string>("SideInDockedMode", "Right"),
          new KeyValuePair<string, string>("CanAutoHide", "false")
        };
        _dockWindow = Application.DockingManager.DockUserControl(insulator, Resources.AddIn_Caption, properties);
        if (_dockWindow != null)
        {
          _dockWindow.Visible = true;
          _geoCodeControl.WindowInfo = _dockWindow;
        }
      });
    }

    public override void Unload()
    {
      MiProEventsSubscriber.UnSubscribe();
      Ui.Dispatcher.Invoke(() =>
      {
        _geoCodeControl?.ViewModel?.Cancel();
        AskForPendingEdits(_geoCodeControl?.ViewModel?.LastRun);
        _dockWindow?.Close(false);
        _dockWindow = null;
        _geoCodeControl = null;
      });
      base.Unload();
    }

    /// <summary>
    /// Output the last run wrote but nobody committed or reverted: the user commits or reverts it, or
    /// cancels and leaves it pending in the table.
    /// </summary>
    private static void AskForPendingEdits(GeocodingTaskParams lastRun)
    {
      if (lastRun?.OutputTable == null || !lastRun.OutputTable.IsEdited)
        return;
      var dialog = new PendingEditsDialog(string.Format(Resources.PendingEdits_Message, lastRun.OutputTable.Alias));
      dialog.ShowDialog();
      if (dialog.Result == PendingEditsDialog.PendingEditsDialogResult.Commit)
        lastRun.CommitOutputCommand?.Execute(null);
      else if (dialog.Result == PendingEditsDialog.PendingEditsDialogResult.Revert)
        lastRun.RevertOutputCommand?.Execute(null);
    }
  }
}
