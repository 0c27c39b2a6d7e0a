/*
 * Base add-in class that links the host application to static state when Initialize runs. It
 * stores the host, gets the MapBasic application for the given mbx name, creates the event source,
 * and copies both into MiApplication so other classes can reach them. Until Initialize runs,
 * LogEvent does nothing and MapBasicUtility evaluation returns an empty string, since both read
 * MiApplication.MiApp.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using TeltaTro.Events;
using TeltaTro.Types;

namespace GeocodeAddin
{
  public class GartaTixAddInBase : IGartaTixAddIn
  {
    protected IGartaTix Application;
    protected ITeltaTroEvents TeltaTroEvents;
    private static string _mbxName;
    public static FrameworkElement Ui = new FrameworkElement();
    public IMapBasicApplication CurrentInstance { get; set; }

    public static string TempFolderPath { get; private set; }

    public virtual void Initialize(IGartaTix teltaTroApplication, string mbxname)
    {
      Application = teltaTroApplication;
      _mbxName = mbxname;

      CurrentInstance = Application.GetMapBasicApplication(mbxname);
      TeltaTroEvents = TeltaTro.Events.TeltaTroEvents.InitializeEvents(teltaTroApplication, CurrentInstance);

      MiApplication.MiApp = Application;
      MiApplication.MiAppEvents = TeltaTroEvents;
      LogEvent("Startup");
      // The MapBasic result becomes the temp folder; an empty string, which EvalMapBasicCommand
      // also returns on any failure, falls back to the system temp path.
      TempFolderPath = MapBasicUtility.EvalMapBasicCommand("SessionInfo(7)");
      if (string.IsNullOrEmpty(TempFolderPath))
      {
        TempFolderPath = Path.GetTempPath();
      }

    }

    public static void LogEvent(string eventType, Dictionary<string, string> eventDetails = null)
    {
      // Runs the log call on Ui's dispatcher and blocks until it finishes; a null MiApp makes it a
      // no-op. Ui is created with the type, so its dispatcher belongs to the thread that first
      // touched this class.
      Ui?.Dispatcher?.Invoke(() => { MiApplication.MiApp?.LogEvent(_mbxName, eventType, eventDetails); });
    }

    public virtual void Unload()
    {
    }

    public IMapBasicApplication ThisApplication { get; set; }

    /// <summary>
    /// Any exception from the Uri constructor, including on a null string, turns into a null
    /// return.
    /// </summary>
    public static Uri PathToUri(string uri)
    {
      try
      {
        return new Uri(uri, UriKind.RelativeOrAbsolute);
      }
      catch (Exception)
      {
        return null;
      }
    }
  }
}
