/*
 * Wraps main-window actions as WPF commands: running a ribbon playback handler through a MapBasic
 * command string, exporting the window's TeltaTroCommand bindings to XML, recovering off-screen
 * floating windows, rotating mini toolbars, playing a map tour of cities, and hiding ribbon key
 * tips. Every class reports CanExecute as true and drops CanExecuteChanged subscribers, so bound
 * controls never receive a state-change notice and stay enabled. Most commands reach the
 * application through Application.Current.MainWindow cast to MainWindow, and they do nothing when
 * that cast fails.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using System.Xml;
using System.Xml.Serialization;

using TeltaTro.Application;
using TeltaTro.Commands;
using Command = TeltaTro.Commands.MapBasicCommand;

using ApplicationCore = TeltaTro.Application.TeltaTroCore;
using Syncfusion.Windows.Tools.Controls;

namespace GartaTix
{
    /// <summary>
    /// Triggers the playback button's handler by naming it through its colon-separated ribbon path
    /// inside a MapBasic command string, rather than calling it directly.
    /// </summary>
    internal class PlayTimeSeriesCommandImpl : ICommand
    {
        /// <summary>
        /// The accessors store no handlers, so this event can never be raised; this matches
        /// CanExecute, which never changes its answer.
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            add { }
            remove { }
        }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            try
            {
                Command.CommandController.RunMapBasicCommand("Execute Ribbon Control \"MainRibbon:MapTools:TabMapTime:MapTimePlayback:MapTimePlaybackGrid:PlayTimeSeriesButton\" Handler", false, false);
            }
            catch(Exception ex)
            {
                // Any exception from running the command is shown as a message box and is not
                // rethrown, so the command never fails to its caller.
                MessageBox.Show(ex.Message);
            }
        }
    }

    /// <summary>
    /// Serializes the main window's TeltaTroCommand bindings to an XML file in the application data
    /// folder; the keysOnly flag picks both the file name and how many fields each entry carries.
    /// </summary>
    internal class ExportCommandstoXml : ICommand
    {
        /// <summary>
        /// Resolved once in the static constructor, so every instance writes into the same folder.
        /// </summary>
        private static readonly string _teltaTroAppDataPath;
        private readonly bool _keysOnly;

        static ExportCommandstoXml()
        {
            _teltaTroAppDataPath = TeltaTro.Constants.ConstantsC.GetProAppDataFolder();
        }

        public ExportCommandstoXml(bool keysOnly = false)
        {
            _keysOnly = keysOnly;
        }

        #region ICommand Members

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public event EventHandler CanExecuteChanged
        {
            add { }
            remove { }
        }

        public void Execute(object parameter)
        {
            if (System.Windows.Application.Current.MainWindow is MainWindow mainWindow)
            {
                var miCommands = new List<GartaTixCommand>();
                // With keysOnly each entry keeps only Name and KeyGesture and goes to
                // keycommands.xml; otherwise the full text, tooltip and icon data go to
                // commands.xml.
                var fileName = _keysOnly ? "keycommands.xml" : "commands.xml";
                foreach (CommandBinding cb in mainWindow.CommandBindings)
                {
                    // Only bindings whose command is a TeltaTroCommand are exported; other WPF
                    // bindings are skipped.
                    if (cb.Command is not TeltaTroCommand cmd)
                        continue;

                    if (!_keysOnly)
                    {
                        miCommands.Add(new()
                        {
                            Name = cmd.Name,
                            MenuId = cmd.CommandId < 0 ? 0 : cmd.CommandId,
                            DisplayText = cmd.Text,
                            MenuItemText = cmd.MenuItemText,
                            MenuItemToggleText = cmd.MenuItemToggleText,
                            ToolTipText = cmd.ToolTipText,
                            ToolTipDescription = cmd.ToolTipDescription,
                            ToolTipDisabledText = cmd.ToolTipDisabledText,
                            SmallIcon = cmd.SmallIcon,
                            LargeIcon = cmd.LargeIcon,
                            KeyGesture = CultureInsensitiveGestureString(cmd),
                        });
                    }
                    else
                    {
                        var item = new GartaTixCommand
                        {
                            Name = cmd.Name,
                            KeyGesture = CultureInsensitiveGestureString(cmd),
                        };
                        miCommands.Add(item);
                    }
                }

                // The whole list is written as one serialized List<GartaTixCommand>, indented and
                // UTF-8 encoded; if no binding matched, a file holding an empty list is still
                // written.
                using (var writer = new XmlTextWriter(Path.Combine(_teltaTroAppDataPath, fileName), System.Text.Encoding.UTF8))
                {
                    writer.Formatting = System.Xml.Formatting.Indented;
                    XmlSerializer xmlSerializer =
                        new XmlSerializer(typeof(List<GartaTixCommand>));
                    xmlSerializer.Serialize(writer, miCommands);
                    writer?.Flush();
                }
            }
        }

        /// <summary>
        /// Builds a gesture string from the command's first input gesture only, and only when that
        /// gesture is a KeyGesture; with no gestures, or a non-key first gesture, it returns an
        /// empty string.
        /// </summary>
        private static string CultureInsensitiveGestureString(TeltaTroCommand cmd)
        {
            var gestureString = string.Empty;
            if (cmd?.InputGestures != null && cmd.InputGestures.Count > 0)
                if (cmd.InputGestures[0] is KeyGesture gesture)
                {
                    gestureString = new KeyGestureConverter().ConvertToString(gesture);
                    if (gestureString != null)
                    {
                        // The converter can append the gesture's display string after a comma, so
                        // the text is cut at the first comma, e.g. "Ctrl+S,Save" becomes "Ctrl+S";
                        // a null converter result is returned unchanged.
                        var index = gestureString.IndexOf(',');
                        if (index > -1)
                            gestureString = gestureString.Substring(0, index);
                    }
                }

            return gestureString;
        }

        #endregion
    }

    internal class RecoverOffscreenWindowsImpl : ICommand
    {
        public bool CanExecute(object parameter)
        {
            return true;
        }

        public event EventHandler CanExecuteChanged
        {
            add { }
            remove { }
        }

        /// <summary>
        /// Asks the main window to make its floating windows visible, passing true.
        /// </summary>
        public void Execute(object parameter)
        {
            if (System.Windows.Application.Current.MainWindow is MainWindow mainWindow)
                mainWindow.EnsureWindowsVisibleWhenFloating(true);
        }
    }

    internal class RotateMapMiniToolbarImpl : ICommand
    {
        public bool CanExecute(object parameter)
        {
            return true;
        }

        public event EventHandler CanExecuteChanged
        {
            add { }
            remove { }
        }

        public void Execute(object parameter)
        {
            // Rotation only happens when the context menus are NativeContextMenus; any other
            // implementation leaves the command as a no-op.
            if (System.Windows.Application.Current.MainWindow is MainWindow mainWindow && mainWindow.Application.ContextMenus is TeltaTro.Application.NativeContextMenus)
            {
                (mainWindow.Application.ContextMenus as NativeContextMenus).RotateMapperMiniToolbar();
            }
        }
    }

    internal class RotateLayoutMiniToolbarImpl : ICommand
    {
        public bool CanExecute(object parameter)
        {
            return true;
        }

        public event EventHandler CanExecuteChanged
        {
            add { }
            remove { }
        }

        public void Execute(object parameter)
        {
            // Same guard as the map version: nothing happens unless the context menus are
            // NativeContextMenus.
            if (System.Windows.Application.Current.MainWindow is MainWindow mainWindow && mainWindow.Application.ContextMenus is TeltaTro.Application.NativeContextMenus)
            {
                (mainWindow.Application.ContextMenus as NativeContextMenus).RotateLayoutMiniToolbar();
            }
        }
    }


    /// <summary>
    /// Plays a short map tour: it opens a base map, then drops a point on each listed city, centers
    /// on it and prints its name, pausing between stops.
    /// </summary>
    internal class AboutCommand : ICommand
    {
        /// <summary>
        /// Longitude is stored before latitude, matching the x, y order that CreatePoint and the
        /// center clause take below.
        /// </summary>
        internal struct Place
        {
            internal string _name;
            internal double _longitude;
            internal double _latitude;

            internal Place(string name, double longitude, double latitude)
            {
                _name = name;
                _longitude = longitude;
                _latitude = latitude;
            }
        }

        #region ICommand Members

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public event EventHandler CanExecuteChanged
        {
            add { }
            remove { }
        }

        public void Execute(object parameter)
        {
            try
            {
                Place[] places = {
                                     new Place("Troy", -73.70405, 42.68209),
                                     new Place("Orlando", -81.20375, 28.55302),
                                     new Place("St. Louis", -90.1978, 38.6272),
                                     new Place("Houston", -95.3623, 29.7941),
                                     new Place("Toronto", -79.3762, 43.6189),
                                     new Place("San Jose", -121.866, 37.3125),
                                     new Place("Noida", 77.3640256, 28.622933),
                                     new Place("Edinburgh", -3.2191, 55.9454),
                                     new Place("London", -0.21731, 51.4956),
                                     new Place("Henley", -0.91151, 51.53331),
                                     new Place("Gosford", 151.3429, -33.4251),
                                     new Place("Boulder",
                                               -105.2772,
                                               40.019),
                                     new Place("Mølby", 9.2717, 55.316),
                                     new Place("Chennai", 80.213, 13.062)
                                 };

                TeltaTroCore.RunMapBasicCommand(
                    "print \"Cities where people who brought you this release worked from:\"",
                    false,
                    true);
                // Opens the tile table from the program directory into a new map window and makes
                // layer 0 editable, so the point inserts below have a layer to land in; the
                // coordsys clause sets the system in which those insert and center coordinates are
                // read.
                TeltaTroCore.RunMapBasicCommand(
                    "open table programdirectory$() + \"TileServer\\BingHybrid.tab\" as \"midev\" " +
                    "Map From midev tabbed Set Map Window windowid(0) Layer 0 Editable On " +
                    "Set Map Window windowid(0) Zoom 20 units \"mi\" set style symbol " +
                    "MakeFontSymbol(65,39646,24,\"WingDings\",31,0) set coordsys earth projection 1, 0 " +
                    "set window windowid(0) smart pan on",
                    false,
                    true);

                // windowid(0) gives the window just opened; if the result is not an integer,
                // int.Parse throws and the empty catch below ends the tour silently.
                int mapid = int.Parse(TeltaTroCore.EvalMapBasicCommand("windowid(0)", true));
                // Blocks the calling thread for one second before the city steps are queued.
                System.Threading.Thread.Sleep(1000);

                foreach (var city in places)
                {
                    // Each city is queued separately at ContextIdle priority, so the stops run one
                    // after another once pending dispatcher work is done, not inside this loop.
                    System.Windows.Application.Current.MainWindow.Dispatcher.InvokeAsync(() =>
                                                      {
                                                          // Invariant culture keeps '.' as the decimal mark,
                                                          // so 9.2717 is never written as "9,2717" under a
                                                          // culture that uses a comma, which would break the
                                                          // MapBasic argument list.
                                                          TeltaTroCore.RunMapBasicCommand(
                                                              "insert into layerinfo(" + mapid +
                                                              ", 0, 1) (Obj)  Values ( CreatePoint(" +
                                                              city._longitude.ToString(CultureInfo.InvariantCulture) +
                                                              ", " +
                                                              city._latitude.ToString(CultureInfo.InvariantCulture) +
                                                              ") )", false, true);
                                                          TeltaTroCore.RunMapBasicCommand(
                                                              "Set Map Window " + mapid + " center (" +
                                                              city._longitude.ToString(CultureInfo.InvariantCulture) +
                                                              ", " +
                                                              city._latitude.ToString(CultureInfo.InvariantCulture) +
                                                              ") Zoom 20 units \"mi\" ", false, true);
                                                          TeltaTroCore.RunMapBasicCommand(
                                                              "print \"" + city._name + " (" +
                                                              city._longitude.ToString(CultureInfo.InvariantCulture) +
                                                              ", " +
                                                              city._latitude.ToString(CultureInfo.InvariantCulture) +
                                                              ")\"", false, true);
                                                          // The two-second sleep runs inside the dispatcher
                                                          // callback, holding the dispatcher thread so each
                                                          // city stays on screen before the next queued stop
                                                          // runs.
                                                          System.Threading.Thread.Yield();
                                                          System.Threading.Thread.Sleep(2000);
                                                      },
                                                      DispatcherPriority.ContextIdle);
                }

                // Queued after all the city steps at the same priority, so it runs last and zooms
                // back out to a wide view centered on the given point.
                System.Windows.Application.Current.MainWindow.Dispatcher.InvokeAsync(() => TeltaTroCore.RunMapBasicCommand(
                                                      "Set Map Window " + mapid +
                                                      "  center(15.7, 17.0) zoom 21100 units \"mi\" ",
                                                      false,
                                                      true),
                                                  DispatcherPriority.ContextIdle);
            }
            catch
            {
            }
        }

        #endregion
    }

    /// <summary>
    /// Hides the key tips of the ribbon passed in; a null ribbon makes Execute a no-op.
    /// </summary>
    public class HideKeyTipCommand : ICommand
    {
        private readonly Ribbon _mainRibbon;

        public HideKeyTipCommand(Ribbon mainRibbon)
        {
            _mainRibbon = mainRibbon;
        }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public event EventHandler CanExecuteChanged
        {
            add { }
            remove { }
        }

        public void Execute(object parameter)
        {
            _mainRibbon?.HideKeyTip();
        }
    }
}
