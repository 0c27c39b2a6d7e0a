/*
 * Hosts the elevation-only variant of the LiDAR analysis property grid. It installs
 * LiDARAnalysis_ElevationCustomFilter and a NumberWithUnit editor. When its DataContext becomes a
 * LiDARAnalysisViewModel, it subscribes to the view model, its method selector and its elevation
 * clipping selector. The same property names as in LiDARAnalysisControl cause the grid to be
 * invalidated and refiltered. A left click while the control is not active first pushes the
 * elevation polygon settings to the view model.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using TeltaTro.RasterEngine.OM;
using TeltaTro.RasterEngine.UI.Helpers;
using TeltaTro.RasterEngine.UI.Models;
using TeltaTro.RasterEngine.UI.ViewModels;
using TeltaTro.RasterEngine.UI.ViewModels.Gridding;

namespace TeltaTro.RasterEngine.UI.Controls.Gridding
{
	/// <summary>
	/// Interaction logic for LiDARAnalysis_ElevationControl.xaml
	/// </summary>
	public partial class LiDARAnalysis_ElevationControl : PropertyGridContainer
	{

		public  LiDARAnalysis_ElevationControl(){
			InitializeComponent();
			_propertyGrid.CustomFilter = new LiDARAnalysis_ElevationCustomFilter();
			_propertyGrid.Editors.AddRange(new List<CustomTypeEditor>
			{
				new CustomTypeEditor {EditorTemplate =  this.FindResource("NumberWithUnit") as DataTemplate, ElementType = typeof(NumberWithUnit), PanelType = ItemDisplayPanelType.StackPanel}
			});
			this.DataContextChanged += LiDARAnalysisControl_DataContextChanged;
		}

		/// <summary>
		/// No canopy option objects are subscribed here, so changes to canopy selectors do not
		/// refresh this grid.
		/// </summary>
		private void LiDARAnalysisControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			var vm = this.DataContext as LiDARAnalysisViewModel;
			if (vm != null)
			{
				vm.PropertyChanged += vm_PropertyChanged;
				vm.LidarAnalysisMethods.PropertyChanged += vm_PropertyChanged;
				vm.LiDARElevationOptions.Clipping.PropertyChanged += vm_PropertyChanged;
			}
		}

		private void vm_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// A refresh happens only for these names, for example SelectedIndex when the analysis
			// or clipping method changes, and only while the context is one of the two gridding
			// view models.
			if (string.Equals(e.PropertyName, "SelectedIndex")   ||
				string.Equals(e.PropertyName, "LiDARElevationOptions.Clipping") ||
				string.Equals(e.PropertyName, "SelectedItems") ||  string.Equals(e.PropertyName, "ClipDataOption") || string.Equals(e.PropertyName, "MultiInputFileUpload"))
			{
				if (this.DataContext is LiDARAnalysisViewModel || this.DataContext is GridCreationViewModel)
				{
					_propertyGrid.Invalidate();
				}
			}
		}

		private void ComboBox_DropDownClosed(object sender, EventArgs e)
		{
		}

		/// <summary>
		///  Handle the situation the user input the boundary in a wrong format by clicking the open file button
		/// </summary>
		/// <param name="e"></param>
		protected override void OnPreviewMouseLeftButtonDown(MouseButtonEventArgs e)
		{
			try
			{
				// Only the elevation polygon settings are passed to SetPolygonFile here; this
				// control leaves the canopy settings alone.
				if (!MiMapBasicUtility.IsUserControlActive(WindowId))
				{
					var vm = this.DataContext as LiDARAnalysisViewModel;
					if (vm != null)
					{
						vm.SetPolygonFile(vm.LiDARElevationOptions.PolygonTypesVm);
					}
				}
				base.OnPreviewMouseLeftButtonDown(e);
			}
			catch (Exception )
			{
			}
		}
	}
}
