/*
 * Keeps the query color button in step with the current script of a SqlScriptBuilderViewModel
 * taken from the DataContext. When CurrentScript changes, the button is reset from the script's
 * style override mode and color, and changes made on the button are written back to the script.
 * Colors pass between the script's integer native form and the button's CLR color through
 * InteropUtility. After an executed script that maps output with a specified color, the button
 * moves on to its next color.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using TeltaTro.Controls.ViewModels;
using TeltaTro.MelsaNex.Interop;
using TeltaTro.Types;

namespace TeltaTro.Controls.Controls
{
  /// <summary>
  /// Interaction logic for QueryOutputControl.xaml
  /// </summary>
  public partial class QueryOutputControl
  {
    private SqlScriptBuilderViewModel _viewModel;

    public QueryOutputControl()
    {
      InitializeComponent();
      DataContextChanged += OnDataContextChanged;
    }

    private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
      // A DataContext of any other type leaves _viewModel null, and each handler checks for that
      // before use.
      _viewModel = DataContext as SqlScriptBuilderViewModel;
      if (_viewModel != null)
      {
        _viewModel.ScriptExecuted += ViewModel_ScriptExecuted;
        _viewModel.PropertyChanged += _viewModel_PropertyChanged;
      }
    }

    private void _viewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      if (e.PropertyName == nameof(SqlScriptBuilderViewModel.CurrentScript))
      {
        var script = _viewModel?.CurrentScript;
        if (script != null)
        {
          // The stored int is cast to uint for the native-to-CLR conversion and back to int when
          // stored, keeping the same bit pattern.
          ButtonApplyQueryColor.Reset(script.StyleOverrideMode, InteropUtility.NativeToClrColor((uint)script.StyleOverrideColor), false);
          if (script.StyleOverrideMode== StyleOverrideMode.Specify) // we need to set the color in case this is a fresh script
          {
            // Writes back the color the button holds after Reset, so the script and the button end
            // with the same value.
            script.StyleOverrideColor = (int)InteropUtility.ClrToNativeColor(ButtonApplyQueryColor.SelectedColor);
          }
        }
      }
    }

    private void ViewModel_ScriptExecuted(object sender, EventArgs e)
    {
      var script = _viewModel?.CurrentScript;
      if (script != null && script.MapOutput && script.StyleOverrideMode == StyleOverrideMode.Specify)
      {
        ButtonApplyQueryColor.RotateNextColor();
      }
    }

    private void ButtonApplyQueryColor_OnSelectedColorChanged(object sender, EventArgs e)
    {
      var script = _viewModel?.CurrentScript;
      if (script != null)
      {
        script.StyleOverrideColor = (int)InteropUtility.ClrToNativeColor(ButtonApplyQueryColor.SelectedColor);
      }
    }

    private void ButtonApplyQueryColor_OnStyleOverrideModeChanged(object sender, EventArgs e)
    {
      var script = _viewModel?.CurrentScript;
      if (script != null)
      {
        script.StyleOverrideMode = ButtonApplyQueryColor.StyleOverrideMode;
      }
    }
  }
}
