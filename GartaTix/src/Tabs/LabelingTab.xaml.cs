/*
 * Code-behind for a ribbon tab that edits the labels of the selected layer. Command bindings set
 * up in the constructor apply label rules and label positions, and the text box, slider and
 * combo-box handlers pass edits to LayerPropsController.LayerController, mostly through
 * ApplyChanges. With label preview on, hovering a label-rule option starts a quarter-second timer
 * that applies that rule to the previewer captured when the split button's drop-down opened.
 * Leaving the option calls Preview(true) unless the rule command ran in the meantime. Subscribe
 * and Unsubscribe attach and detach the layer-selection handler, which shows one rule group per
 * geometry type, and Dispose removes the command preview hook.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using TeltaTro.Application;
using TeltaTro.Commands;
using TeltaTro.Controls;
using TeltaTro.MelsaNex.Controllers;
using TeltaTro.MelsaNex.Dialogs;
using TeltaTro.Types;
using GartaTix.Properties;
using Key = System.Windows.Input.Key;
using Visibility = System.Windows.Visibility;

namespace GartaTix.Tabs
{
    /// <summary>
    /// Interaction logic for LabelingTab.xaml
    /// </summary>
    public partial class LabelingTab
    {
        /// <summary>
        /// Set from TeltaTroApplication.Instance on every Subscribe and Unsubscribe, and cleared by
        /// Dispose.
        /// </summary>
        internal ITeltaTroApplication Application;
        /// <summary>
        /// Shared by all three sliders: it is true from a thumb's drag start until its drag
        /// completes, so value changes during a drag don't call ApplyChanges at each step.
        /// </summary>
        private bool _isDragging;
        private bool _disposed;
        /// <summary>
        /// Set when LabelRulesCommand executes, so the mouse-leave handler skips its Preview(true)
        /// call for an option that was actually clicked; it is reset on each mouse enter and leave.
        /// </summary>
        private bool _noPreview;
        /// <summary>
        /// Delegates with initBinding false.
        /// </summary>
        public LabelingTab()
          : this(false)
        {

        }

        public LabelingTab(bool initBinding)
        {
            // InitBinding is assigned before InitializeComponent, so it already holds its value
            // while the XAML loads.
            InitBinding = initBinding;
            InitializeComponent();
            // The rule command can execute only with a LabelRules parameter other than None;
            // executing it passes that value to LabelRulesCommand.Apply.
            CommandBindings.Add(new CommandBinding(LabelRulesCommand.Instance, (s, e) => LabelRulesCommand.Apply((LabelRules)e.Parameter),
                (s, e) => e.CanExecute = e.Parameter is LabelRules rule && rule != LabelRules.None));
            // The label position items give their position (Above Left, Center…) to the selected layer's labels.
            CommandBindings.Add(new CommandBinding(LayerLabelCommands.LabelPosition, (s, e) => LayerPropsController.LayerController.SetPosition((string)e.Parameter),
                (s, e) => e.CanExecute = e.Parameter is string));
            // This preview hook lets the tab see a label-rule command execute before the pointer
            // leaves the option; Dispose removes it again.
            CommandManager.AddPreviewExecutedHandler(this, PreviewCommandExecutedHandler);
        }
        #region implement IDisposable
        protected override void Dispose(bool disposing)
        {
            // Repeated calls return at once; the finally block marks the tab disposed and calls
            // the base Dispose even if removing the handler throws.
            if (_disposed)
            {
                return;
            }
            try
            {
                if (disposing)
                {
                    // dispose of managed resources here
                    CommandManager.RemovePreviewExecutedHandler(this, PreviewCommandExecutedHandler);
                    Application = null;
                }
            }
            finally
            {
                _disposed = true;
                base.Dispose(disposing);
            }
        }

        private void PreviewCommandExecutedHandler(object target, ExecutedRoutedEventArgs e)
        {
            // Only the label-rule command counts here; any other command leaves _noPreview
            // unchanged.
            if (e.Command is LabelRulesCommand)
            {
                _noPreview = true;
            }
        }

        #endregion


        #region IAdornerUiState
        /// <summary>
        /// Calls must pair with Unsubscribe, because += runs on each call, and two Subscribes in a
        /// row would run the handler twice per selection change.
        /// </summary>
        public override void Subscribe()
        {
            Application = TeltaTroApplication.Instance;
            if (Application != null)
            {
                Application.Events.LayerSelectionChanged += Events_LayerSelectionChanged;
            }
        }

        public override void Unsubscribe()
        {
            Application = TeltaTroApplication.Instance;
            if (Application != null)
            {
                Application.Events.LayerSelectionChanged -= Events_LayerSelectionChanged;
            }
        }

        private void Events_LayerSelectionChanged(object sender, LayerSelectionEventArgs e)
        {
            // A hidden tab ignores selection changes, so its groups keep the state from the last
            // change it handled.
            if (!IsVisible) return;

            // Prefers the main dialog controller and falls back to the workspace-explorer one;
            // with neither, nothing is updated.
            var lrController = DialogControllers.LcController ?? DialogControllers.WorkspaceExplorerLcController;

            if (lrController == null)
            {
                return;
            }
            var previewer = lrController.Previewer();

            // Each rule group is shown only for geometry the previewer reports; for example, a
            // layer with lines but no regions or points shows just the lines group, and the split
            // button stays enabled because one group is visible.
            LabelRulesRegionsMenuGroup.Visibility = previewer.HasRegions() ? Visibility.Visible : Visibility.Collapsed;
            LabelRulesLinesMenuGroup.Visibility = previewer.HasLines() ? Visibility.Visible : Visibility.Collapsed;
            LabelRulesPointsMenuGroup.Visibility = previewer.HasPoints() ? Visibility.Visible : Visibility.Collapsed;

            LabelRulesSplitButton.IsEnabled = LabelRulesRegionsMenuGroup.Visibility == Visibility.Visible || LabelRulesLinesMenuGroup.Visibility == Visibility.Visible || LabelRulesPointsMenuGroup.Visibility == Visibility.Visible;
        }

        #endregion

        private void OffsetTextBox_OnLostFocus(object sender, RoutedEventArgs e)
        {
            // Returns whenever the box has a validation error, so only valid offsets are
            // committed.
            if (Validation.GetHasError(OffsetTextBox) != false) return;
            LayerPropsController.LayerController.ApplyChanges();
        }

        private void OffsetTextBox_OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Return commits a valid offset without waiting for focus to leave; an invalid one is
            // not applied.
            if (e.Key == Key.Return && Validation.GetHasError(OffsetTextBox) == false)
            {
                LayerPropsController.LayerController.ApplyChanges();
            }
        }

        /// <summary>
        /// False for exactly one SelectionChanged event: the one raised when this handler puts back
        /// an earlier item itself, so that restore is not handled as a new choice.
        /// </summary>
        private bool _handleExpressionSelection = true;

        private void LayerLabelExpressionComboBox_OnSelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if (_handleExpressionSelection)
            {
                var combo = sender as System.Windows.Controls.ComboBox;
                if (combo != null)
                {
                    var expressionItem = combo.SelectedItem as ExpressionItem;
                    if (expressionItem != null)
                    {
                        // A Button-type item asks SetNewExpression for a new expression, starting
                        // from the previous item's name, or from an empty string when nothing was
                        // selected before.
                        if (expressionItem.Type == ExpressionItem.ItemType.Button)
                        {
                            if (e.RemovedItems.Count > 0)
                            {
                                var item = e.RemovedItems[0] as ExpressionItem;
                                if (item != null)
                                {
                                    var expresItem = LayerPropsController.LayerController.SetNewExpression(item.Name);
                                    // A null result means no new expression; the flag is cleared
                                    // before restoring the previous item because that assignment
                                    // raises SelectionChanged again inside this call, and the
                                    // nested call sets the flag back to true.
                                    if (expresItem == null)
                                    {
                                        _handleExpressionSelection = false;
                                        combo.SelectedItem = e.RemovedItems[0];
                                    }
                                    else
                                    {
                                        // The returned item is selected with the flag still true,
                                        // so the nested SelectionChanged handles it as an ordinary
                                        // expression choice.
                                        combo.SelectedItem = expresItem;
                                    }
                                    // Returns without the final reset, because the nested call has
                                    // already left the flag true.
                                    return;
                                }
                            }
                            else
                            {
                                // With no previous item the request starts from an empty name, and
                                // a null result clears the selection.
                                var expresItem = LayerPropsController.LayerController.SetNewExpression("");
                                if (expresItem == null)
                                {
                                    _handleExpressionSelection = false;
                                    combo.SelectedItem = null;
                                }
                                else
                                {
                                    combo.SelectedItem = expresItem;
                                }
                                return;
                            }
                        }
                        else
                        {
                            // An ordinary expression item goes straight to the controller.
                            LayerPropsController.LayerController.OnExpressionSelection(expressionItem);
                        }
                    }
                }
            }
            // Reached on each path without an early return, including the suppressed nested call,
            // which re-arms handling for the next change.
            _handleExpressionSelection = true;
        }

        /// <summary>
        /// Works as a one-shot delay, because the tick handler stops it in its finally block; a
        /// preview runs at most once per hover, 0.25 s after the pointer enters an option.
        /// </summary>
        private readonly DispatcherTimer _labelRuleHoverTimer = new DispatcherTimer { Interval = TimeSpan.FromSeconds(0.25) };
        /// <summary>
        /// Captured when the label-rules drop-down opens and cleared when it closes; hover previews
        /// do nothing while it is null.
        /// </summary>
        private ILabelRule _previewer;
        /// <summary>
        /// The option under the pointer; its CommandParameter picks the rule to preview.
        /// </summary>
        private ICommandSource _previewSource;
        private void OnLableRuleOptionMouseEnter(object sender, MouseEventArgs e)
        {

            // Nothing is scheduled unless label preview is switched on.
            if (LabelPreviewController.Instance.IsPreviewOn)
            {
                _labelRuleHoverTimer.Stop();
                // Unhooking before hooking keeps a single Tick subscription when the pointer moves
                // straight from one option to another, and restarting the timer restarts the 0.25
                // s delay.
                _labelRuleHoverTimer.Tick -= OnlabelRuleHoverTimer_Tick;
                _previewSource = null;
                _noPreview = false;

                _labelRuleHoverTimer.Tick += OnlabelRuleHoverTimer_Tick;
                _previewSource = sender as ICommandSource;
                _labelRuleHoverTimer.Start();
            }

            
        }

        private void LabelRulesSplitButton_OnIsDropDownOpenChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if ((bool) e.NewValue)
            {
                // Without a controller, _previewer keeps its current value, which is null after a
                // close or before the first open.
                var lrController = LabelRulesCommand.GetController();
                if (lrController == null)
                {
                    return;
                }

                _previewer = lrController.Previewer();
            }
            else
            {
                _previewer = null;
            }
        }

        private void OnlabelRuleHoverTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                if (_previewSource == null)
                {
                    return;
                }

                // Get the parameter and convert it to a LabelRule enumeration
                var param = _previewSource.CommandParameter;
                // Unboxes a LabelRules parameter through its int value; any other parameter, null
                // included, becomes enum value 0.
                var labelRule = (LabelRules)(param is LabelRules? (int) param : 0);

                // Check that label rules parameter is not None. All Radial Menu commands must choose a label rule.
                var action = labelRule == LabelRules.None ? null : LabelRulesCommand.LabelRuleAction(labelRule, _previewer);

                // The rule is applied to the previewer first and then the preview is refreshed; if
                // either the action or the previewer is missing, nothing happens.
                if (action != null && _previewer != null)
                {
                    action();
                    _previewer.Preview();
                }
            }
            finally
            {
                // Stopping here makes each tick one-shot, even when the source is null or the
                // action throws.
                _labelRuleHoverTimer.Stop();
            }
        }

        private void OnLableRuleOptionMouseLeave(object sender, MouseEventArgs e)
        {
            if (LabelPreviewController.Instance.IsPreviewOn)
            {
                try
                {
                    // _noPreview is true when the hovered rule was executed through the command,
                    // and then the Preview(true) call is skipped.
                    if (_previewer != null && _noPreview == false)
                    {
                        _previewer.Preview(true);
                    }
                }
                finally
                {
                    // Cleanup runs even if Preview throws, so no pending tick previews this option
                    // after the pointer has left it.
                    _labelRuleHoverTimer.Stop();
                    _labelRuleHoverTimer.Tick -= OnlabelRuleHoverTimer_Tick;
                    _previewSource = null;
                    _noPreview = false;
                }
            }

        }

        private void OverhangSlider_OnDragStarted(object sender, System.Windows.Controls.Primitives.DragStartedEventArgs e)
        {
            _isDragging = true;
        }

        private void OverhangSlider_OnDragCompleted(object sender, System.Windows.Controls.Primitives.DragCompletedEventArgs e)
        {
            // Completing a drag commits the final value once.
            _isDragging = false;
            LayerPropsController.LayerController.ApplyChanges();
        }

        private void OverhangSlider_OnValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // Changes made without a drag are applied at once; during a drag only the
            // drag-completed handler applies them.
            if (!_isDragging)
            {
                LayerPropsController.LayerController.ApplyChanges();
            }

        }

        /// <summary>
        /// Same drag pattern as the overhang slider, using the shared _isDragging flag.
        /// </summary>
        private void AutoSizeStepSlider_OnDragStarted(object sender, System.Windows.Controls.Primitives.DragStartedEventArgs e)
        {
            _isDragging = true;
        }

        private void AutoSizeStepSlider_OnDragCompleted(object sender, System.Windows.Controls.Primitives.DragCompletedEventArgs e)
        {
            _isDragging = false;
            LayerPropsController.LayerController.ApplyChanges();
        }

        private void AutoSizeStepSlider_OnValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (!_isDragging)
            {
                LayerPropsController.LayerController.ApplyChanges();
            }
        }

        /// <summary>
        /// Same drag pattern again, using the shared _isDragging flag.
        /// </summary>
        private void AutoSizeSlider_OnDragStarted(object sender, System.Windows.Controls.Primitives.DragStartedEventArgs e)
        {
            _isDragging = true;
        }

        private void AutoSizeSlider_OnDragCompleted(object sender, System.Windows.Controls.Primitives.DragCompletedEventArgs e)
        {
            _isDragging = false;
            LayerPropsController.LayerController.ApplyChanges();
        }

        private void AutoSizeSlider_OnValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (!_isDragging)
            {
                LayerPropsController.LayerController.ApplyChanges();
            }
        }

        private void AbbreviationsComboBox_OnSelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // Acts only on a real change: both lists are non-empty and the old and new strings
            // differ ordinally.
            if (e.AddedItems.Count > 0 && e.RemovedItems.Count > 0 && string.CompareOrdinal(e.AddedItems[0] as string, e.RemovedItems[0] as string) != 0)
            {
                if (sender is Syncfusion.Windows.Tools.Controls.RibbonComboBox)
                {
                    // Choosing the expression entry asks the controller for a new abbreviation
                    // expression based on the previous string; if that fails,
                    // AbbreviationExpression is set back to the previous string.
                    if (string.CompareOrdinal(GartaTix.Properties.Resources.Label_Display_String_Expression, (e.AddedItems[0] as string)) == 0)
                    {
                        if (!LayerPropsController.LayerController.SetNewAbbreviationExpression((e.RemovedItems[0] as string)))
                        {
                            LayerPropsController.LayerController.LabelProps.AbbreviationExpression = (e.RemovedItems[0] as string);
                        }
                    }
                    else
                    {
                        // Any other entry is handled as a plain abbreviation choice.
                        LayerPropsController.LayerController.OnAbbreviationExpressionSelection();
                    }
                }
            }
            else if (e.AddedItems.Count > 0 && e.RemovedItems.Count == 0)
            {
                // A first selection, with nothing removed, is passed on only when an abbreviation
                // expression is already set.
                if (LayerPropsController.LayerController.LabelProps.AbbreviationExpression != null)
                {
                    LayerPropsController.LayerController.OnAbbreviationExpressionSelection();
                }
            }
        }

    }
}
