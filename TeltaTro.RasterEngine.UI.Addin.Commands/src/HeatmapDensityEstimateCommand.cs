/*
 * Opens the heatmap density tool in a docked panel. If RasterUserControlList already holds a panel
 * for this window type it is reused; otherwise a new panel is created, registered and docked. When
 * the ribbon passes "Layer" or "Table", CanExecute checks that exactly one vector table is chosen
 * and stores its file name in selectedTableName. Execute then uses that field to preselect the
 * matching raster in a fresh view model. Every Execute binds a new view model. The map-window
 * handler is subscribed only when the panel is first created, and on each map window change it
 * clears the panel's active flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using TeltaTro.RasterEngine.OM;
using TeltaTro.RasterEngine.UI.Controls;
using TeltaTro.RasterEngine.UI.Controls.Gridding;
using TeltaTro.RasterEngine.UI.Helpers;
using TeltaTro.RasterEngine.UI.Resources;
using TeltaTro.RasterEngine.UI.ViewModels;
using TeltaTro.RasterEngine.UI.ViewModels.Processing;
using TeltaTro.Types;

namespace TeltaTro.RasterEngine.UI.Addin.Commands
{
	public class HeatmapDensityEstimateCommand<T> : AddInCommandBase<T> where T : ICommandControl
	{
		/// <summary>
		/// Panel that Execute last found or created. MiAppEvents_WindowChanged uses its WindowId
		/// and does nothing while it is null.
		/// </summary>
		private BaseControl DensityControl;
		/// <summary>
		/// File name of the vector table that CanExecute last accepted. Execute reads whatever
		/// value is stored here, and while it is empty no raster is preselected.
		/// </summary>
		private string selectedTableName = string.Empty;

		public HeatmapDensityEstimateCommand(RasterAddIn addIn, IGartaTix teltaTroApplication, T ribbonButton)
			: base(addIn, teltaTroApplication, ribbonButton, RasterAddInWindowType.HeatmapDensityEstimate)
		{

		}

		public override void Execute(object parameter)
		{
			try
			{
				WriteToSolvoVio_ToolOpened(RasterAddInWindowType.HeatmapDensityEstimate);
				InValidateAddInWindowList();
				UserControl userControl;
				// TryGetValue leaves userControl null when no panel of this type is registered
				// yet, which sends Execute into the create-and-dock branch below.
				MiProAddInBase.RasterUserControlList.TryGetValue(RasterAddInWindowType.HeatmapDensityEstimate, out userControl);
				// A stored control is taken only if it derives from BaseControl; otherwise
				// DensityControl keeps its earlier value.
				if (userControl is BaseControl)
				{
					this.DensityControl = userControl as BaseControl;
				}

				// Initialize Heatmap Vm
				HeatmapDensityEstimateVm vm = new HeatmapDensityEstimateVm();
				// Runs only after CanExecute has stored a table, and only if that table is still
				// in TableList under the same file name.
				if (!string.IsNullOrWhiteSpace(this.selectedTableName))
				{
					IMiTable table = MiUtility.Instance.TableList.FirstOrDefault(x => x.TableFileName == this.selectedTableName);
					if (table != null)
					{
						// Reuses the selector's entry for the same file. Otherwise a
						// RasterViewModel is built from the table file and appended, so IndexOf
						// below finds it; for example, an empty list gets the new entry at index
						// 0.
						RasterViewModel raster = vm.RasterInputSelector.CombinedRasterList.FirstOrDefault(x => x.FileName == table.TableFileName);
						if (raster == null)
						{
							raster = new RasterViewModel(new Models.Raster.Raster(table.TableFileName, true));
							vm.RasterInputSelector.CombinedRasterList.Add(raster);
						}
						
						// Both the index and the item are set, so the selector's position and its
						// selection point to the same entry.
						vm.RasterInputSelector.SelectedIndex = vm.RasterInputSelector.CombinedRasterList.IndexOf(raster);
						vm.RasterInputSelector.SelectedRaster = raster;
					}
				}

				vm.TaskTile = Strings.ResourceManager.GetString("Heatmap_Title");
				vm.TaskDescription = Strings.ResourceManager.GetString("Ribbon_Gridding_TooltipDescription");
				vm.TaskImageName = "Heatmap_ribbon2_16x16.png";
				InitVmEventHandler(vm);

				// First open: build the panel, register it under its window type so later Execute
				// calls reuse it, then dock it.
				if (userControl == null)
				{
					HeatmapDensityEstimate densityControl = new HeatmapDensityEstimate
					{
						ControlName = RasterAddInConstants.RASTERADDIN_WINDOWNAME_HEATMAPDENSITYESTIMATE
					};

					userControl = densityControl;
					List<KeyValuePair<string, string>> dockingProperties = AddDockingProperties(
							RasterAddInConstants.RASTERADDIN_WINDOWNAME_HEATMAPDENSITYESTIMATE, 500, RasterAddInConstants.RASTERADDIN_WINDOWICON_GRIDDING_HEATMAP);
					MiProAddInBase.RasterUserControlList.Add(
							new KeyValuePair<RasterAddInWindowType, UserControl>(RasterAddInWindowType.HeatmapDensityEstimate, userControl));

					userControl.DataContext = vm;
					// The WPF control is turned into an add-in contract by
					// FrameworkElementAdapters.ViewToContractAdapter and wrapped in an insulator
					// named after the window; that insulator is what gets docked.
					NativeHandleContractInsulator insulator = new NativeHandleContractInsulator(System.AddIn.Pipeline.FrameworkElementAdapters.ViewToContractAdapter(userControl)) { Name = RasterAddInConstants.RASTERADDIN_WINDOWNAME_HEATMAPDENSITYESTIMATE };

					// Subscribed only in this branch, so reopening an existing panel does not add
					// a second handler.
					MiApplication.MiAppEvents.WindowChanged += MiAppEvents_WindowChanged;

					// Dock the control and register it as an add-in window
					MiWindow window = new MiWindow(TeltaTroApplication.DockingManager.DockUserControl(insulator, Strings.ResourceManager.GetString("Heatmap_Title"), dockingProperties), "",
							RasterAddInWindowType.HeatmapDensityEstimate, RasterAddInConstants.RASTERADDIN_WINDOWNAME_HEATMAPDENSITYESTIMATE);

					AddIn.AddToAddinWindowList(window);
					this.DensityControl = userControl as BaseControl;
				}
				else
				{
					// For an existing panel only the view model is swapped, so it shows a fresh
					// task carrying the latest preselection.
					userControl.DataContext = vm;
				}

				// Reached on both branches, so the tab is brought forward whether the panel is new
				// or reused.
				SetActiveTab(RasterAddInConstants.RASTERADDIN_WINDOWNAME_HEATMAPDENSITYESTIMATE);
			}
			catch (Exception ex)
			{
				// Any failure while opening is logged and shown to the user instead of propagating
				// to the ribbon.
				LogUtil.WriteLog(ex);
				MiApplication.ExceptionUtility.DisplayMessage(ex);
			}
		}

		/// <summary>
		/// For map windows, finds the panel's entry in AddInWindowInfoList by WindowId and marks it
		/// inactive. Other window types, or a panel with no entry, leave everything unchanged.
		/// </summary>
		protected void MiAppEvents_WindowChanged(object sender, IWindowInfo e)
		{
			if (e.WindowType == WindowType.Map)
			{
				if (this.DensityControl != null)
				{
					var window = MiProAddInBase.AddInWindowInfoList.FirstOrDefault(w => w.WindowId == DensityControl.WindowId);
					if (window != null)
						window.IsActive = false;
				}
			}
		}


		/// <summary>
		/// Besides enabling the button, the Layer and Table checks store the chosen table in
		/// selectedTableName for Execute. A null parameter or any other value enables the command
		/// without any check.
		/// </summary>
		public override bool CanExecute(object parameter)
		{
			// Validation to enable button
			if (parameter == null)
				return true;
			// The sum counts layer numbers across all selected entries. Two layers in one window,
			// or one layer in each of two windows, both sum to 2 and disable the command.
			if (parameter.ToString() == "Layer")
			{
				try
				{
					// Check if more than one layer is selected
					if (MiUtility.Instance.SelectedLayers.Sum(x => x.Item2.Count()) > 1)
						return false;
					// Check if there's not, at least, one window.
					if (MiUtility.Instance.WindowList.Count() > 0)
					{
						// Takes the window of the first selected entry, then the layer whose
						// number matches that entry's first layer number; the layer's name is then
						// matched against table aliases.
						var window = MiUtility.Instance.WindowList.FirstOrDefault(x => x.WindowId == MiUtility.Instance.SelectedLayers.First().Item1);
						if (window == null || window.AssociatedLayers.Count() == 0)
							return false;
						string layerName = window.AssociatedLayers.FirstOrDefault(x => x.LayerNumber == MiUtility.Instance.SelectedLayers.First().Item2.FirstOrDefault()).LayerName;
						IMiTable table = MiUtility.Instance.TableList.FirstOrDefault(v => v.TableAlias == layerName);
						if (table == null)
							return false;
						// Only vector tables are accepted. Other tables disable the command and
						// leave selectedTableName unchanged.
						if (table.IsVectorTable)
						{
							selectedTableName = table.TableFileName;
							return true;
						}
						return false;
					}
					return false;
				}
				catch 
				{
					return false;
				}
			}
			else if (parameter.ToString() == "Table")
			{
				// The command's result is parsed as an integer. Only a count of exactly 1 goes on
				// to read the selected table's alias.
				var tableListLength = OM.MiMapBasicUtility.EvalMapBasicCommand("TableListInfo(1)");
				IMiTable table = null;
				if (Int32.Parse(tableListLength) == 1)// Check if there's only one table in the servers list
				{
					// This local shadows the field: it holds the alias returned by the evaluated
					// command, while the field below receives the matched table's file name.
					var selectedTableName = OM.MiMapBasicUtility.EvalMapBasicCommand("TableListSelectionInfo(1,1)");
					table = MiUtility.Instance.TableList.FirstOrDefault(v => v.TableAlias == selectedTableName);
				}
				if (table == null)
					return false;
				if (table.IsVectorTable)
				{
					this.selectedTableName = table.TableFileName;
					return true;
				}
				return false;
			}
			return true;
		}
	}
}
