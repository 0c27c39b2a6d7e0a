/*
 * Base for ribbon commands that open a profile panel. OpenProfilePanel creates and docks a
 * CrossSection control once, keyed by RasterAddInWindowType, and keeps the view model in the
 * control's DataContext, where GetCrossSectionViewModel reads it back. While the panel is open,
 * handlers built around that view model follow window, layer, activation and object-selection
 * events. _objSelChangedHandler also serves as the flag that these handlers are subscribed.
 * Closing or hiding the panel's own window removes every handler and nulls that field, so the next
 * open subscribes again.
 */
using System;
using System.AddIn.Pipeline;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using TeltaTro.Events;
using TeltaTro.RasterEngine.Common;
using TeltaTro.RasterEngine.OM;
using TeltaTro.RasterEngine.UI.Controls;
using TeltaTro.RasterEngine.UI.Helpers;
using TeltaTro.RasterEngine.UI.ViewModels;
using TeltaTro.Types;
using Strings = TeltaTro.RasterEngine.UI.Resources.Strings;

namespace TeltaTro.RasterEngine.UI.Addin.Commands
{
	public class ProfilingBaseCommand<T> : AddInCommandBase<T> where T: IRibbonGalleryItem
	{
		/// <summary>
		/// Panel width for the docking properties, stored as a string and parsed with int.Parse
		/// when the panel is docked.
		/// </summary>
		protected const string TabWidth = "550";
		/// <summary>
		/// The delegates are kept in fields because they are lambdas capturing the view model. Only
		/// these same instances can later be removed with -=.
		/// </summary>
		protected EventHandler<IWindowInfo> _windowChangedHandler;
		protected EventHandler<LayerEventArgs> _layerChangedHandler;
		protected EventHandler<MiObjSelChangeEventArgs> _objSelChangedHandler;
		/// <summary>
		/// Set while a non-map window is active and cleared when a map window activates.
		/// MiAppEvents_WindowChanged returns early while it is set.
		/// </summary>
		private bool _ignoreWindowChangedEvents;
		/// <summary>
		/// Id of the last activated map window. It starts at 0, so the first map activation does
		/// not clear ObjectIdDict.
		/// </summary>
		private int _previousActiveViewWindowId;

		/// <summary>
		/// Returns false when no file is active, when the file is not in GlobalRasterList, or when
		/// the file has no fields. Otherwise it returns true only if the first field is
		/// MultiChannel.
		/// </summary>
		public override bool CanExecute(object parameter)
		{
			var result = false;
			var activefileName = AddInRibbon.GetActiveFileName();
			if (!string.IsNullOrEmpty(activefileName))
			{
				var currentRaster = ViewModels.CommonVM.GlobalRasterContainer.GlobalRasterList.FirstOrDefault(x => x.FileName == activefileName);
				RasterFieldViewModel firstrasterband = null;
				if (currentRaster != null)
					firstrasterband = currentRaster.FieldList.FirstOrDefault();
				result = firstrasterband != null && firstrasterband.FieldType.Equals(RasterFieldType.MultiChannel);
			}
			return result;
		}

		/// <summary>
		/// Returns null when no panel is registered for this window type or when its DataContext is
		/// not a ProfilingBaseVM.
		/// </summary>
		protected ProfilingBaseVM GetCrossSectionViewModel()
		{
			UserControl userControl;
			MiProAddInBase.RasterUserControlList.TryGetValue(RasterAddInWindowType, out userControl);

			if (userControl != null)
			{
				var vm = userControl.DataContext as ProfilingBaseVM;
				if (vm != null)
					return vm;
			}
			return null;
		}


		protected void ChangeMarkerStyle(ProfilingBaseVM vm)
		{
			if (vm == null)
				return;

			if (!vm.Options.ShowMarkerOnMap.IsShown)
				return;
			// The symbol char code is turned into a string and read back as a code point with
			// char.ConvertToUtf32. Size and the fill colour's R, G and B pass straight through.
			// Nothing happens while the marker option is off.
			AddIn.ChangeSymbolStyle(char.ConvertToUtf32(vm.Options.ShowMarkerOnMap.SelectedSymbolCharCode.ToString(), 0), vm.Options.ShowMarkerOnMap.Size, vm.Options.ShowMarkerOnMap.FillColor.R, vm.Options.ShowMarkerOnMap.FillColor.G, vm.Options.ShowMarkerOnMap.FillColor.B);
		}

		protected void CallSelChangeHandler()
		{
			AddIn.ThisApplication.CallMapBasicSubroutine("SelChangedHandler");
		}

		/// <summary>
		/// With the marker option off, the marker is cleared by passing null. With it on, a null p
		/// also passes null; otherwise p's X and Y become a MiPoint.
		/// </summary>
		protected void ShowMarkerOnMap(ProfilingBaseVM vm, Point? p)
		{
			if (vm == null)
				return;

			if (!vm.Options.ShowMarkerOnMap.IsShown)
			{
				AddIn.ShowMarkerOnMap(null);
				return;
			}

			MiPoint point = null;
			if (p.HasValue)
			{
				point = new MiPoint(p.Value.X, p.Value.Y);
			}
			AddIn.ShowMarkerOnMap(point);
		}

		public ProfilingBaseCommand(RasterAddIn addIn, IGartaTix teltaTroApplication, T ribbonButton, RasterAddInWindowType addInWindowType) : 
			base(addIn, teltaTroApplication, ribbonButton, addInWindowType)
		{
		}

		/// <summary>
		/// Switching between two different map windows clears ObjectIdDict: map 5 then map 7 clears
		/// it, while map 5 followed by map 5 does not. Activating any non-map window sets
		/// _ignoreWindowChangedEvents, and the next map activation clears it again.
		/// </summary>
		protected void MiAppEvents_WindowActivated(object sender, WindowActivatedEventArgs e)
		{
			if (e.ActivatedWinInfo.WindowType == WindowType.Map)
			{
				if (_previousActiveViewWindowId != e.ActivatedWinInfo.WindowId)
				{
					if (_previousActiveViewWindowId != 0)
					{
						AddIn.ObjectIdDict.Clear();
					}
					_previousActiveViewWindowId = e.ActivatedWinInfo.WindowId;
				}
				if (_ignoreWindowChangedEvents)
				{
					_ignoreWindowChangedEvents = false;
				}
			}
			else
			{
				_ignoreWindowChangedEvents = true;
			}
		}

		protected void MiAppEvents_WindowChanged(object sender, IWindowInfo e, ProfilingBaseVM vm)
		{
			if (_ignoreWindowChangedEvents)
				return;
		}

		/// <summary>
		/// Id of the docked panel's window, set when OpenProfilePanel creates the panel. It stays
		/// -1 until then, so WindowClosedOrHidden ignores every window.
		/// </summary>
		protected int _windowId = -1;
		

		/// <summary>
		/// Clears the plotted series, runs the UpdateSelectedObjs subroutine, then has the view
		/// model refresh its series selection.
		/// </summary>
		protected void MiAppEvents_LayerChanged(object o, LayerEventArgs e, ProfilingBaseVM vm)
		{
			vm.ClearCrossSectionSeries();
			AddIn.ThisApplication.CallMapBasicSubroutine("UpdateSelectedObjs");
			vm.UpdateSeriesSelection();
		}

		protected void MiAppEventsOnWindowStateChanged(object sender, WindowStateChangedEventArgs windowStateChangedEventArgs)
		{
			int windowId = windowStateChangedEventArgs.WinInfo.WindowId;
			// Only a change to Hidden counts. Other dock states leave the handlers subscribed.
			if (windowStateChangedEventArgs.NewWindowState != WindowDockState.Hidden)
				return;
			WindowClosedOrHidden(windowId);
		}

		protected void MiAppEvents_WindowClosed(object sender, IWindowInfo e)
		{
			WindowClosedOrHidden(e.WindowId);
		}

		/// <summary>
		/// Acts only for the panel's own window. It disables object-selection handling, removes
		/// each subscription made in OpenProfilePanel, and nulls _objSelChangedHandler so that the
		/// next OpenProfilePanel subscribes afresh.
		/// </summary>
		private void WindowClosedOrHidden(int windowId)
		{
			if (_windowId != windowId)
				return;

			AddIn.EnableObjSelChangeHandler(false);
			MiApplication.MiAppEvents.WindowClosed -= MiAppEvents_WindowClosed;
			MiApplication.MiAppEvents.WindowStateChanged -= MiAppEventsOnWindowStateChanged;
			MiApplication.MiAppEvents.WindowChanged -= _windowChangedHandler;
			MiApplication.MiAppEvents.LayerUpdated -= _layerChangedHandler;
			MiApplication.MiAppEvents.WindowActivated -= MiAppEvents_WindowActivated;
			AddIn.MiObjSelChange -= _objSelChangedHandler;
			_objSelChangedHandler = null;
		}

		/// <summary>
		/// Opens the command's profile panel (a CrossSection control with a view model made by
		/// <paramref name="newViewModel"/>), docking it once; while it is open it follows the map's windows,
		/// layers and selected objects.
		/// </summary>
		protected void OpenProfilePanel(string windowName, string windowIcon, string captionKey, Func<ProfilingBaseVM> newViewModel)
		{
			try
			{
				WriteToSolvoVio_ToolOpened(RasterAddInWindowType);
				InValidateAddInWindowList();
				UserControl panel;
				MiProAddInBase.RasterUserControlList.TryGetValue(RasterAddInWindowType, out panel);

				if (panel == null)
				{
					// The factory supplies the concrete view model. Its ShowMarkerOnMap callback
					// is pointed at this command's method so the view model can move the map
					// marker.
					var viewModel = newViewModel();
					viewModel.ShowMarkerOnMap = ShowMarkerOnMap;
					InitVmEventHandler(viewModel);

					panel = new CrossSection { ControlName = windowName };
					List<KeyValuePair<string, string>> dockAttributes = AddDockingProperties(windowName, int.Parse(TabWidth), windowIcon);
					MiProAddInBase.RasterUserControlList.Add(new KeyValuePair<RasterAddInWindowType, UserControl>(RasterAddInWindowType, panel));
					panel.DataContext = viewModel;

					var insulator = new NativeHandleContractInsulator(FrameworkElementAdapters.ViewToContractAdapter(panel)) { Name = windowName };
					var window = new MiWindow(TeltaTroApplication.DockingManager.DockUserControl(insulator, Strings.ResourceManager.GetString(captionKey), dockAttributes), "",
						RasterAddInWindowType, windowName);
					AddIn.AddToAddinWindowList(window);
					// Stored so that later close and hide events can be matched to this panel.
					_windowId = window.WindowId;
				}

				// The handlers are dropped when the panel's window closes or hides; opening it again restores them.
				var vm = GetCrossSectionViewModel();
				// A null handler field means nothing is subscribed, either on first open or after
				// a close or hide. If the view model is missing, subscribing is skipped.
				if (_objSelChangedHandler == null && vm != null)
				{
					_windowChangedHandler = (s, e) => MiAppEvents_WindowChanged(s, e, vm);
					_layerChangedHandler = (s, e) => MiAppEvents_LayerChanged(s, e, vm);
					_objSelChangedHandler = (s, e) =>
					{
						ChangeMarkerStyle(vm);
						vm.UpdateSeriesSelection();
					};
					MiApplication.MiAppEvents.WindowClosed += MiAppEvents_WindowClosed;
					MiApplication.MiAppEvents.WindowStateChanged += MiAppEventsOnWindowStateChanged;
					MiApplication.MiAppEvents.WindowChanged += _windowChangedHandler;
					MiApplication.MiAppEvents.LayerUpdated += _layerChangedHandler;
					MiApplication.MiAppEvents.WindowActivated += MiAppEvents_WindowActivated;
					AddIn.MiObjSelChange += _objSelChangedHandler;
					// Selection handling is enabled only after all handlers are attached. The
					// SelChangedHandler subroutine is then called once straight away, before any
					// selection change event arrives.
					AddIn.EnableObjSelChangeHandler(true);
					CallSelChangeHandler();
				}

				// Runs on every open, including reopening an existing panel, so the marker style
				// follows the current options.
				ChangeMarkerStyle(vm);
				SetActiveTab(windowName);
			}
			catch (Exception ex)
			{
				LogUtil.WriteLog(ex);
				MiApplication.ExceptionUtility.DisplayMessage(ex);
			}
		}
	}
}
