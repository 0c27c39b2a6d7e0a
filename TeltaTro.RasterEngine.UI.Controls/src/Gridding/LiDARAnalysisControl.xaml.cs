/*
 * Hosts the LiDAR analysis property grid and keeps its visible rows in step with the view model.
 * The constructor installs LiDARAnalysisCustomFilter and the editor templates, then listens for
 * DataContext changes. When the context is a LiDARAnalysisViewModel, the control subscribes to
 * change notifications on it and on several nested option objects. A matching notification
 * invalidates the grid, so the filter runs again and rows appear or disappear. Before a left click
 * is passed on, the polygon file settings are pushed into the view model if the control is not
 * active.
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
	/// Interaction logic for LiDARAnalysisControl.xaml
	/// </summary>
	public partial class LiDARAnalysisControl : PropertyGridContainer
	{
		public LiDARAnalysisControl()
                {
		        	InitializeComponent();
		        	// The filter decides each row's visibility and is evaluated again on every
		        	// Invalidate call made in vm_PropertyChanged.
		        	_propertyGrid.CustomFilter = new LiDARAnalysisCustomFilter();
		        	// Properties of type NumberWithUnit and LidarClassSelectorVM are drawn with
		        	// the DataTemplates stored under those keys in this control's resources.
		        	// FindResource throws when a key is not found, so both templates must be
		        	// defined in the XAML.
		        	_propertyGrid.Editors.AddRange(new List<CustomTypeEditor>
		        	{
		        		new CustomTypeEditor {EditorTemplate =  this.FindResource("NumberWithUnit") as DataTemplate, ElementType = typeof(NumberWithUnit), PanelType = ItemDisplayPanelType.StackPanel},
		        		new CustomTypeEditor
		        		{
		        			EditorTemplate =  this.FindResource("LidarClassSelectorVM") as DataTemplate, ElementType = typeof(LidarClassSelectorVM), PanelType = ItemDisplayPanelType.StackPanel
		        		}
		        	});
		        	this.DataContextChanged += LiDARAnalysisControl_DataContextChanged;
		        }

                /// <summary>
                /// The subscriptions cover the view model and its analysis method, elevation
                /// clipping, canopy method, class rule, integrate type and canopy clipping objects.
                /// A change in any of them therefore reaches vm_PropertyChanged. Contexts of any
                /// other type attach nothing.
                /// </summary>
                private void LiDARAnalysisControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
                {
                	var vm = this.DataContext as LiDARAnalysisViewModel;
                	if (vm != null)
                	{
                		vm.PropertyChanged += vm_PropertyChanged;
                		vm.LidarAnalysisMethods.PropertyChanged += vm_PropertyChanged;
                		vm.LiDARElevationOptions.Clipping.PropertyChanged += vm_PropertyChanged;
                		vm.LiDARCanopyOptions.CanopyMethods.PropertyChanged += vm_PropertyChanged;
                		vm.LiDARCanopyOptions.ClassRules.PropertyChanged += vm_PropertyChanged;
                		vm.LiDARCanopyOptions.IntegrateType.PropertyChanged += vm_PropertyChanged;
                		vm.LiDARCanopyOptions.Clipping.PropertyChanged += vm_PropertyChanged;
                	}
                }

                private void vm_PropertyChanged(object sender, PropertyChangedEventArgs e)
                {
                	// Only these property names trigger a refresh, for example SelectedIndex from
                	// one of the subscribed objects when the user picks another option. Any other
                	// notification leaves the grid as it is.
                	if (string.Equals(e.PropertyName, "SelectedIndex")   ||
                	    string.Equals(e.PropertyName, "LiDARElevationOptions.Clipping") ||
                		string.Equals(e.PropertyName, "SelectedItems") ||  string.Equals(e.PropertyName, "ClipDataOption") || string.Equals(e.PropertyName, "MultiInputFileUpload"))
                	{
                		// Invalidate is called only while the context is one of the two gridding
                		// view models.
                		if (this.DataContext is LiDARAnalysisViewModel || this.DataContext is GridCreationViewModel)
                		{
                			_propertyGrid.Invalidate();
                		}
                	}
                }
                
                /// <summary>
                ///  Handle the situation the user input the boundary in a wrong format by clicking the open file button
                /// </summary>
                /// <param name="e"></param>
                protected override void OnPreviewMouseLeftButtonDown(MouseButtonEventArgs e)
                {
                	try
                	{
                		// When IsUserControlActive reports false for this WindowId, both the
                		// elevation and the canopy polygon settings are passed to SetPolygonFile
                		// before the base handler processes the click.
                		if (!MiMapBasicUtility.IsUserControlActive(WindowId))
                		{
                			var vm = this.DataContext as LiDARAnalysisViewModel;
                			if (vm != null)
                			{
                				vm.SetPolygonFile(vm.LiDARElevationOptions.PolygonTypesVm);
                				vm.SetPolygonFile(vm.LiDARCanopyOptions.PolygonTypesVm);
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
