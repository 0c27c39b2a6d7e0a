/*
 * Lets a view pick the field that drives a layer's theme, keeping the chosen field in slot 0 of
 * the theme model's Fields list. PopulateFields fills the choice list from the controller and
 * remembers any expression the controller reports. Setting SelectedField first passes through
 * OnSelectedFieldChanging, which may open the expression or join dialog and queue the real
 * selection on the dispatcher. When that hook does not handle the value, the setter writes it into
 * the model, runs the set-field command and reconciles with the controller's model. The
 * _handleFieldSelection flag swallows nested selections while a dialog or list insert is running.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Threading;
using TeltaTro.Commands;
using TeltaTro.MelsaNex.Models;
using TeltaTro.Types;
using miui.Properties;
using GartaTix;


namespace TeltaTro.Controls.ViewModels.Thematics
{
	public class SetFieldViewModel : ViewModelBase
	{
		/// <summary>
		/// Last non-empty expression seen from the controller or the expression dialog; it seeds
		/// the dialog on the next open.
		/// </summary>
		private string _fieldExpression;
		private ThemeModelBase _themeModel;
		private readonly IThematicController _thematicController;
		private readonly int _mapId;
		private readonly int _layerId;
		private readonly ThemeCommandBase _setField;

		public ObservableCollection<string> Fields { get; } = new ObservableCollection<string>();

		public ThemeModelBase ThemeModel
		{
			get { return _themeModel; }
			set
			{
				_themeModel = value;
				OnPropertyChanged("ThemeModel");
				OnPropertyChanged("SelectedField");
			}
		}

		public string SelectedField
		{
			// Reads slot 0 of the model's Fields and gives null when that list is empty, so
			// ThemeModel must be set before any read.
			get { return ThemeModel.Fields.Count > 0 ? ThemeModel.Fields[0] : null; }
			set
			{
				// When the hook reports handled, nothing is written and no change is raised; any
				// deferred dispatcher action sets the value later.
				OnSelectedFieldChanging(SelectedField, value, out bool handled);
				if (!handled)
				{
					SetThemeModelField(value);
					OnPropertyChanged("SelectedField");
					OnSelectedFieldChanged();
				}
			}
		}

		/// <summary>
		/// Cleared while a dialog or list insert runs so that SelectedField sets arriving meanwhile
		/// are swallowed by OnSelectedFieldChanging.
		/// </summary>
		private bool _handleFieldSelection = true;
		public SetFieldViewModel(ThemeModelBase themeModel, IThematicController thematicController, int mapId, int layerId, ThemeCommandBase setField)
		{
			ThemeModel = themeModel;
			_thematicController = thematicController;
			_mapId = mapId;
			_layerId = layerId;
			_setField = setField;
		}

		public void PopulateFields()
		{
			string fieldExpression = null;
			Fields.Clear();
			// The controller may fill fieldExpression through the ref argument while returning the
			// field names.
			foreach (string field in _thematicController.ThemeGetFields(_mapId, _layerId, ref fieldExpression))
			{
				Fields.Add(field);
			}
			// A null or empty expression keeps the one remembered earlier.
			if (!string.IsNullOrEmpty(fieldExpression))
			{
				_fieldExpression = fieldExpression;
			}
		}

		public void RefreshState(ThemeModelBase themeModel)
		{
			ThemeModel = themeModel;
		}

		private void OnSelectedFieldChanging(string oldField, string newField, out bool handled)
		{
			handled = false;
			// A null new value, as a list control may send while its items change, is swallowed.
			if (!_handleFieldSelection || newField == null)
			{
				handled = true;
				return;
			}

			// Reselecting the same field is not handled, so the setter still rewrites slot 0 and
			// runs the command again.
			if (oldField == newField)
			{
				return;
			}

			_handleFieldSelection = false;
			if (newField.Equals(Resources.LC_Option_Expression))
			{
				handled = true;
				var expression = _fieldExpression ?? "";
				// The active window is captured before the modal dialog and restored afterwards,
				// but only if it still exists.
				var currentWindowId = GartaTixApplication.ApplicationInstance.GetActiveWindow();
				if (_thematicController.ThemeShowExpressionDialog(_mapId, _layerId, ref expression))
				{
					if (GartaTixApplication.ApplicationInstance.Windows.FromId(currentWindowId) != null)
						GartaTixApplication.ApplicationInstance.SetActiveWindow(currentWindowId);
					if (!string.IsNullOrEmpty(expression))
					{
						// An expression that is not a listed field is written straight into the
						// model and the command run, without raising SelectedField or calling
						// OnSelectedFieldChanged.
						if (!Fields.Contains(expression))
						{
							handled = true;
							System.Windows.Application.Current.Dispatcher.BeginInvoke(new Action(() =>
							{
								_fieldExpression = expression;
								SetThemeModelField(expression);
								_setField.Execute(null, null);
							}), DispatcherPriority.Background, null);
						}
						else
						{
							// An expression that is already a listed field goes back through the
							// setter, so the normal write, notice and reconcile steps run.
							System.Windows.Application.Current.Dispatcher.BeginInvoke(new Action(() =>
							{
								_fieldExpression = expression;
								SelectedField = expression;
							}), DispatcherPriority.Background, null);

						}

					}
				}
				else
				{
					if (GartaTixApplication.ApplicationInstance.Windows.FromId(currentWindowId) != null)
						GartaTixApplication.ApplicationInstance.SetActiveWindow(currentWindowId);
					// On cancel the old field is reselected if it is still in Fields; otherwise
					// FirstOrDefault gives null, which the hook swallows.
					System.Windows.Application.Current.Dispatcher.BeginInvoke(new Action(() =>
					{
						SelectedField = Fields.FirstOrDefault(item => item == oldField);
					}), DispatcherPriority.Background, null);


				}
			}
			if (newField.Equals(Resources.Theme_TableField_Join))
			{
				handled = true;
				string joinField = "";
				if (_thematicController.ThemeShowJoinDialog(_mapId, _layerId, ref joinField))
				{
					if (!string.IsNullOrEmpty(joinField))
					{
						if (!Fields.Contains(joinField))
						{
							_handleFieldSelection = false;
							// The joined field goes just before the join option: for Fields [A, B,
							// Join] and field X, index 2 gives [A, B, X, Join].
							var index = Fields.IndexOf(Resources.Theme_TableField_Join);
							Fields.Insert(index, joinField);
							_handleFieldSelection = true;
						}
					}

					System.Windows.Application.Current.Dispatcher.BeginInvoke(new Action(() =>
					{
						SelectedField = joinField;
					}), DispatcherPriority.Background, null);
				}
				else
				{
					System.Windows.Application.Current.Dispatcher.BeginInvoke(new Action(() =>
					{
						SelectedField = oldField;
					}), DispatcherPriority.Background, null);

				}
				
			}

			// Re-enables selection handling; the queued dispatcher actions run after this point
			// and pass through the hook normally.
			_handleFieldSelection = true;
		}

		private void OnSelectedFieldChanged()
		{ 
			// After the command runs, the controller's fresh model is compared; if its first field
			// differs, it is copied into the local model and the SelectedField notice is queued.
			_setField.Execute(null, null);
			var themeModel = _thematicController.GetThemeModel(_mapId, _layerId, true);
			if (themeModel != null && themeModel.Fields != null && themeModel.Fields.Count > 0 &&
				themeModel.Fields[0] != SelectedField)
			{
				ThemeModel.Fields[0] = themeModel.Fields[0];
				System.Windows.Application.Current.Dispatcher.BeginInvoke(new Action(() =>
				{
					OnPropertyChanged("SelectedField");
				}), DispatcherPriority.Background, null);
			}
		}

		/// <summary>
		/// Replaces slot 0 when Fields has entries, else appends, so the chosen field always ends
		/// up first.
		/// </summary>
		private void SetThemeModelField(string value)
		{
			if (ThemeModel.Fields.Count > 0)
			{
				ThemeModel.Fields[0] = value;
				return;
			}

			ThemeModel.Fields.Add(value);
		}
	}
}
