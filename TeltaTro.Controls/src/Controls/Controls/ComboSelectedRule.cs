/*
 * Validates the combo box held in the wrapper's Object instead of the value WPF passes in, for
 * either a Syncfusion ComboBoxAdv or a WPF ComboBox. An editable box passes when its Text matches
 * Pattern. A non-editable one passes when something is selected or its data context allows no
 * selection. Any exception yields the generic combo failure.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Controls;
using TeltaTro.Controls.Models;
using TeltaTro.Controls.Properties;
using ComboBoxAdv = Syncfusion.Windows.Tools.Controls.ComboBoxAdv;

namespace TeltaTro.Controls.Controls
{
    /// <summary>
    /// Validation rule to validate either a Syncfusion ComboBoxAdv or WPF ComboBox
    /// field in a datacontext dialog based on an a combobox being selected against
    /// a given Regular Expression Pattern.
    /// </summary>
    public class ComboSelectedRule : ValidationRule
    {
        /// <summary>
        /// Must be set before Validate runs; a null wrapper throws inside the try and is reported
        /// as a combo failure.
        /// </summary>
        public ComboSelectedRuleWrapper ComboSelectedRuleWrapper
        { get; set; }

        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            try
            {
                // ComboBoxAdv is tested first; an Object of neither type skips both branches and
                // reaches the success result.
                if (this.ComboSelectedRuleWrapper.Object is ComboBoxAdv comboBoxAdv)
                {
                    bool isEditable = comboBoxAdv.IsEditable;
                    // Stays false for any other data context type, so a selection is then
                    // required.
                    bool isNoSelectionAllowed = false;

                    if (comboBoxAdv.DataContext is InputDialogVariable inputDialogVariableContext)
                    {
                        isNoSelectionAllowed = inputDialogVariableContext.AllowNoSelection;
                    }
                    else if (comboBoxAdv.DataContext is SelectByAttributeVariable selectByAttributeVariableContext)
                    {
                        isNoSelectionAllowed = selectByAttributeVariableContext.AllowNoSelection;
                    }

                    // SelectedItems is counted by enumeration; a null collection leaves the count
                    // at zero.
                    int itemsSelected = 0;
                    if (comboBoxAdv.SelectedItems != null)
                    {
                        foreach (object o in comboBoxAdv.SelectedItems)
                        {
                            itemsSelected++;
                        }
                    }

                    if (isEditable)
                    {
                        string userFieldData = comboBoxAdv.Text;
                        // IsMatch succeeds on a match anywhere in the text unless the pattern is
                        // anchored, so \d accepts "a1". An invalid pattern makes the Regex
                        // constructor throw into the outer catch.
                        if (userFieldData != null && new Regex(ComboSelectedRuleWrapper.Pattern).IsMatch(userFieldData))
                        {
                            // Good to go
                        }
                        else
                        {
                            string message = ComboSelectedRuleWrapper.Message;
                            // A blank Message falls back to the resource text with the pattern
                            // substituted.
                            if (string.IsNullOrWhiteSpace(message))
                            {
                                message = string.Format(Resources.Pattern_Validation, ComboSelectedRuleWrapper.Pattern);
                            }

                            return new ValidationResult(false, message);
                        }
                    }
                    else
                    {
                        // Passes with one or more selected items, or with none when allowed; the
                        // typed text is not checked here.
                        if (isNoSelectionAllowed || itemsSelected >= 1)
                        {
                            // Good to go
                        }
                        else
                        {
                            return new ValidationResult(false, string.Format(Resources.Combo_Validation));
                        }
                    }
                }
                else if (this.ComboSelectedRuleWrapper.Object is System.Windows.Controls.ComboBox comboBoxWPF)
                {
                    bool isEditable = comboBoxWPF.IsEditable;
                    bool isNoSelectionAllowed = false;
                    
                    if (comboBoxWPF.DataContext is InputDialogVariable inputDialogVariableContext)
                    {
                        isNoSelectionAllowed = inputDialogVariableContext.AllowNoSelection;

                    }
                    else if (comboBoxWPF.DataContext is SelectByAttributeVariable selectByAttributeVariableContext)
                    {
                        isNoSelectionAllowed = selectByAttributeVariableContext.AllowNoSelection;
                    }

                    if (isEditable)
                    {
                        string userFieldData = comboBoxWPF.Text;
                        if (userFieldData != null && new Regex(ComboSelectedRuleWrapper.Pattern).IsMatch(userFieldData))
                        {
                            // Good to go
                        }
                        else
                        {
                            string message = ComboSelectedRuleWrapper.Message;
                            if (string.IsNullOrWhiteSpace(message))
                            {
                                message = string.Format(Resources.Pattern_Validation, ComboSelectedRuleWrapper.Pattern);
                            }

                            return new ValidationResult(false, message);
                        }
                    }
                    else
                    {
                        // This branch uses SelectedIndex instead of counting items; -1 means
                        // nothing is selected.
                        if (!isNoSelectionAllowed && comboBoxWPF.SelectedIndex == -1)
                        {
                            return new ValidationResult(false, string.Format(Resources.Combo_Validation));
                        }
                    }
                }
            }
            catch (Exception)
            {
                // A null wrapper or a bad pattern lands here too, so the user sees the combo
                // message rather than the pattern message.
                return new ValidationResult(false, string.Format(Resources.Combo_Validation));
            }

            // Reached when the applicable check passes or when Object is neither combo type.
            return new ValidationResult(true,
                null);
        }
    }

}
