/*
 * Validates the text or selection of a combo box as a WPF ValidationRule, reading the control, a
 * pattern and an optional message from its ComboSelectedRuleWrapper. For an editable combo, the
 * pattern either names a column type or is a regular expression. A type name hands the value to an
 * IntegerMinMaxRule or FloatMinMaxRule sized to that type, or to a date or time range check after
 * the text is converted by a MapBasic expression. For a non-editable combo, a selection is
 * required unless the bound variable allows none. Any exception inside Validate becomes a failed
 * result with the combo message.
 */
namespace TeltaTro.Controls.Dialogs
{
    using TeltaTro.Controls.Models;
    using TeltaTro.Types.Data;
    using Syncfusion.Windows.Tools.Controls;
    using System;
    using System.Globalization;
    using System.Text.RegularExpressions;
    using System.Windows.Controls;

    /// <summary>
    /// Implement Custom Validation
    /// </summary>
    public class ComboSelectedRule : ValidationRule
    {
        /// <summary>
        /// Gets or sets Custom Validation Properties
        /// </summary>
        public ComboSelectedRuleWrapper ComboSelectedRuleWrapper
        {
            // Must be set before Validate runs; Object is the combo box being checked, Pattern
            // selects the check and Message overrides the default regex failure text. If it is
            // null, the first access throws and the catch block turns that into a failed result.
            get;
            set;
        }

        /// <summary>
        /// Override Default Validate Method
        /// </summary>
        /// <param name="value">Value</param>
        /// <param name="cultureInfo">Culture Info</param>
        /// <returns>Validation Result</returns>
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            ValidationResult validationResult;

            // Everything from here to the final success return sits inside one try, so a null
            // wrapper, a null pattern or an invalid regular expression ends as a failed result
            // with the combo message rather than an exception to the binding.
            try
            {
                // ComboBoxAdv is tested before ComboBox, so a control matching both takes this
                // branch, which counts SelectedItems and accepts multi-selection in the default
                // pattern case.
                if (this.ComboSelectedRuleWrapper.Object is ComboBoxAdv comboBox)
                {
                    var isEditable = comboBox.IsEditable;
                    // The flag stays false unless the DataContext is one of the two variable types
                    // below, so an unrelated DataContext always requires input or a selection.
                    var allowNoSelection = false;
                    if (comboBox.DataContext is InputDialogVariable variable)
                    {
                        allowNoSelection = variable.AllowNoSelection;
                    }
                    else if (comboBox.DataContext is SelectByAttributeVariable attVariable)
                    {
                        allowNoSelection = attVariable.AllowNoSelection;
                    }

                    // The count is found by enumerating SelectedItems; a null collection leaves it
                    // at 0, which later counts as no selection.
                    var selectedItemCount = 0;
                    if (comboBox.SelectedItems != null)
                    {
                        foreach (var item in comboBox.SelectedItems)
                        {
                            selectedItemCount += 1;
                        }
                    }

                    if (isEditable)
                    {
                        var valueString = value?.ToString();

                        // Blank or whitespace text passes here, before any pattern is looked at,
                        // so even the numeric and date patterns accept an empty entry when the
                        // variable allows no selection.
                        if (allowNoSelection && string.IsNullOrWhiteSpace(valueString))
                        {
                            return new ValidationResult(true, null);
                        }

                        switch (this.ComboSelectedRuleWrapper.Pattern)
                        {
                            // The integer cases differ only in range: "SmallInt" uses -32768 to
                            // 32767, "Integer" the Int32 range and "LargeInt" or "IntPtr" the
                            // Int64 range. Parsing and comparing the value are left to
                            // IntegerMinMaxRule, and its result is returned as is.
                            case "SmallInt":
                                var numberMinMaxRuleWrapper1 = new IntegerMinMaxRuleWrapper
                                {
                                    Max = short.MaxValue,
                                    Min = short.MinValue
                                };

                                var numberMinMaxRule1 = new IntegerMinMaxRule()
                                {
                                    IntegerMinMaxRuleWrapper = numberMinMaxRuleWrapper1
                                };
                                validationResult = numberMinMaxRule1.Validate(value, cultureInfo);
                                return validationResult;

                            case "Integer":
                                var numberMinMaxRuleWrapper2 = new IntegerMinMaxRuleWrapper
                                {
                                    Max = int.MaxValue,
                                    Min = int.MinValue
                                };

                                var numberMinMaxRule2 = new IntegerMinMaxRule()
                                {
                                    IntegerMinMaxRuleWrapper = numberMinMaxRuleWrapper2
                                };
                                validationResult = numberMinMaxRule2.Validate(value, cultureInfo);
                                return validationResult;

                            case "LargeInt":
                            case "IntPtr":
                                var numberMinMaxRuleWrapper3 = new IntegerMinMaxRuleWrapper
                                {
                                    Max = long.MaxValue,
                                    Min = long.MinValue
                                };

                                var numberMinMaxRule3 = new IntegerMinMaxRule()
                                {
                                    IntegerMinMaxRuleWrapper = numberMinMaxRuleWrapper3
                                };
                                validationResult = numberMinMaxRule3.Validate(value, cultureInfo);
                                return validationResult;

                            // "Decimal" and "Float" share one check over the full double range, so
                            // only values FloatMinMaxRule cannot read as a number in that range
                            // are rejected.
                            case "Decimal":
                            case "Float":
                                var floatMinMaxWrapper = new FloatMinMaxRuleWrapper
                                {
                                    Max = double.MaxValue,
                                    Min = double.MinValue
                                };

                                var floatMinMaxRule = new FloatMinMaxRule()
                                {
                                    FloatMinMaxRuleWrapper = floatMinMaxWrapper
                                };
                                validationResult = floatMinMaxRule.Validate(value, cultureInfo);
                                return validationResult;

                            // Geometry values get no check at all and are always valid.
                            case "Geometry":
                                validationResult = new ValidationResult(true, null);
                                return validationResult;

                            default:
                                // With no text but two or more selected items, the combo is
                                // treated as a multi-selection and is valid without a regex match;
                                // exactly one selected item still has to match the pattern.
                                if (valueString == null && selectedItemCount > 1)
                                {
                                    return new ValidationResult(true, null);
                                }

                                // Any other pattern string is compiled as a regular expression on
                                // every call; a match only needs to occur somewhere in the text
                                // unless the pattern itself is anchored. For example, the pattern
                                // "[0-9]+" accepts "a1".
                                var regex = new Regex(this.ComboSelectedRuleWrapper.Pattern);
                                if (valueString != null && regex.IsMatch(valueString))
                                {
                                    // Breaking out of the switch on a match leads to the success
                                    // result after the outer if.
                                    break;
                                }

                                var message = this.ComboSelectedRuleWrapper.Message;
                                // When the wrapper has no message, the resource text is formatted
                                // with the pattern as its first argument, so the user sees the
                                // regex that failed.
                                if (string.IsNullOrWhiteSpace(message))
                                {
                                    message = string.Format(TeltaTro.Controls.Properties.Resources.Pattern_Validation, this.ComboSelectedRuleWrapper.Pattern);
                                }

                                validationResult = new ValidationResult(false, message);
                                return validationResult;
                        }
                    }
                    else
                    {
                        // Non-editable ComboBoxAdv: valid when no selection is allowed or at least
                        // one item is selected; the typed value is not looked at.
                        if (!(allowNoSelection || selectedItemCount >= 1))
                        {
                            return new ValidationResult(false, string.Format(TeltaTro.Controls.Properties.Resources.Combo_Validation));
                        }
                    }
                }
                else if (this.ComboSelectedRuleWrapper.Object is ComboBox cb)
                {
                    // This branch repeats the ComboBoxAdv logic for a plain ComboBox but adds the
                    // Time, Date and DateTime patterns and has no multi-selection shortcut.
                    var isEditable = cb.IsEditable;
                    var allowNoSelection = false;
                    if (cb.DataContext is InputDialogVariable variable)
                    {
                        allowNoSelection = variable.AllowNoSelection;
                    }

                    // Unlike the ComboBoxAdv branch, this is a separate if rather than else if, so
                    // a DataContext matching both types takes its flag from
                    // SelectByAttributeVariable.
                    if (cb.DataContext is SelectByAttributeVariable attVariable)
                    {
                        allowNoSelection = attVariable.AllowNoSelection;
                    }

                    if (isEditable)
                    {
                        var valueString = value?.ToString();

                        if (allowNoSelection && string.IsNullOrWhiteSpace(valueString))
                        {
                            return new ValidationResult(true, null);
                        }

                        switch (this.ComboSelectedRuleWrapper.Pattern)
                        {
                            case "SmallInt":
                                var numberMinMaxRuleWrapper1 = new IntegerMinMaxRuleWrapper
                                {
                                    Max = short.MaxValue,
                                    Min = short.MinValue
                                };

                                var numberMinMaxRule1 = new IntegerMinMaxRule()
                                {
                                    IntegerMinMaxRuleWrapper = numberMinMaxRuleWrapper1
                                };
                                validationResult = numberMinMaxRule1.Validate(value, cultureInfo);
                                return validationResult;

                            case "Integer":
                                var numberMinMaxRuleWrapper2 = new IntegerMinMaxRuleWrapper
                                {
                                    Max = int.MaxValue,
                                    Min = int.MinValue
                                };

                                var numberMinMaxRule2 = new IntegerMinMaxRule()
                                {
                                    IntegerMinMaxRuleWrapper = numberMinMaxRuleWrapper2
                                };
                                validationResult = numberMinMaxRule2.Validate(value, cultureInfo);
                                return validationResult;

                            // The time range is built by formatting the extreme DateTime values as
                            // HHmmssfff digits: DateTime.MaxValue gives "235959999" and
                            // DateTime.MinValue gives "000000000", so Min is 0 and Max is
                            // 235959999.
                            case "Time":
                                DateTime lastDate = DateTime.MaxValue;
                                string lastDateString = lastDate.ToString("HHmmssfff");
                                DateTime firstDate = DateTime.MinValue;
                                string firstDateString = firstDate.ToString("HHmmssfff");

                                long firstDateLong = long.Parse(firstDateString);
                                long lastDateLong = long.Parse(lastDateString);

                                var numberMinMaxRuleWrapper10 = new IntegerMinMaxRuleWrapper
                                {
                                    Max = lastDateLong,
                                    Min = firstDateLong
                                };

                                var numberMinMaxRule10 = new IntegerMinMaxRule()
                                {
                                    IntegerMinMaxRuleWrapper = numberMinMaxRuleWrapper10,
                                    ColumnType = ColumnType.Time
                                };

                                object timeLong = value;
                                try
                                {
                                    // The text is wrapped in a MapBasic StringToTime call, with
                                    // each double quote doubled so it stays inside the string
                                    // literal; the evaluated result, not the raw text, is what
                                    // gets range checked.
                                    string timeString = "StringToTime(\"" + Convert.ToString(value).Replace("\"", "\"\"") + "\")";
                                   
                                    timeLong = TeltaTro.Commands.MapBasicCommand.CommandController.EvalMapBasicCommand(timeString);
                                }
                                catch
                                {
                                    // If evaluation throws, -1 is checked instead, which is below
                                    // the Min of 0 computed above.
                                    timeLong = -1;
                                }
                            
                                // ColumnType.Time is passed to IntegerMinMaxRule along with the
                                // range, so the rule receives the evaluated time together with its
                                // column type.
                                validationResult = numberMinMaxRule10.Validate(timeLong, cultureInfo);
                                return validationResult;

                            case "LargeInt":
                            case "IntPtr":
                                var numberMinMaxRuleWrapper3 = new IntegerMinMaxRuleWrapper
                                {
                                    Max = long.MaxValue,
                                    Min = long.MinValue
                                };

                                var numberMinMaxRule3 = new IntegerMinMaxRule()
                                {
                                    IntegerMinMaxRuleWrapper = numberMinMaxRuleWrapper3
                                };
                                validationResult = numberMinMaxRule3.Validate(value, cultureInfo);
                                return validationResult;

                            case "Decimal":
                            case "Float":
                                var floatMinMaxWrapper = new FloatMinMaxRuleWrapper
                                {
                                    Max = double.MaxValue,
                                    Min = double.MinValue
                                };

                                var floatMinMaxRule = new FloatMinMaxRule()
                                {
                                    FloatMinMaxRuleWrapper = floatMinMaxWrapper
                                };
                                validationResult = floatMinMaxRule.Validate(value, cultureInfo);
                                return validationResult;

                            case "Date":

                                // The date range runs from 1 January 1601 to DateTime.MaxValue as
                                // yyyyMMdd integers: "16010101" becomes 16010101 and "99991231"
                                // becomes 99991231. Both fit easily in an int.
                                DateTime firstDate2 = new DateTime(1601, 1, 1);
                                DateTime lastDate2 = DateTime.MaxValue;
                                string lastDateString2 = lastDate2.ToString("yyyyMMdd");
                                string firstDateString2 = firstDate2.ToString("yyyyMMdd");

                                var firstDateLong2 = int.Parse(firstDateString2);
                                var lastDateLong2 = int.Parse(lastDateString2);

                                var numberMinMaxRuleWrapper9 = new IntegerMinMaxRuleWrapper
                                {
                                    Max = lastDateLong2,
                                    Min = firstDateLong2
                                };

                                var numberMinMaxRule9 = new IntegerMinMaxRule()
                                {
                                    IntegerMinMaxRuleWrapper = numberMinMaxRuleWrapper9,
                                    ColumnType = ColumnType.Date
                                };

                                object dateLong = value;
                                try
                                {
                                    // As with times, the text is quoted for a MapBasic
                                    // StringToDate call and the evaluated result is range checked
                                    // in place of the text.
                                    string dateString = "StringToDate(\"" + Convert.ToString(value).Replace("\"", "\"\"") + "\")";

                                    dateLong = TeltaTro.Commands.MapBasicCommand.CommandController.EvalMapBasicCommand(dateString);
                                }
                                catch
                                {
                                    // A failed evaluation falls back to 0, below the Min of
                                    // 16010101.
                                    dateLong = 0;
                                }
                                
                                validationResult = numberMinMaxRule9.Validate(dateLong, cultureInfo);
                                return validationResult;

                            case "DateTime":
                                // The DateTime range uses 17 digits, yyyyMMddHHmmssfff, so it is
                                // parsed as long: 1601-01-01 midnight gives 16010101000000000 and
                                // DateTime.MaxValue gives 99991231235959999, both well under
                                // Int64.MaxValue.
                                DateTime firstDate3 = new DateTime(1601,1,1,0,0,0,0);
                                DateTime lastDate3 = DateTime.MaxValue;
                                string lastDateString3 = lastDate3.ToString("yyyyMMddHHmmssfff");
                                string firstDateString3 = firstDate3.ToString("yyyyMMddHHmmssfff");

                                var firstDateLong3 = long.Parse(firstDateString3);
                                var lastDateLong3 = long.Parse(lastDateString3);

                                var numberMinMaxRuleWrapper11 = new IntegerMinMaxRuleWrapper
                                {
                                    Max = lastDateLong3,
                                    Min = firstDateLong3
                                };

                                var numberMinMaxRule11 = new IntegerMinMaxRule()
                                {
                                    IntegerMinMaxRuleWrapper = numberMinMaxRuleWrapper11,
                                    ColumnType = ColumnType.DateTime
                                };

                                object dateTime = value;
                                try
                                {
                                    // The text is passed through a MapBasic StringToDateTime call
                                    // in the same way as dates and times, with embedded double
                                    // quotes doubled.
                                    string dateTimeString = "StringToDateTime(\"" + Convert.ToString(value).Replace("\"", "\"\"") + "\")";

                                    dateTime = TeltaTro.Commands.MapBasicCommand.CommandController.EvalMapBasicCommand(dateTimeString);
                                }
                                catch
                                {
                                    // A failed evaluation falls back to 0, below the Min of
                                    // 16010101000000000.
                                    dateTime = 0;
                                }

                                validationResult = numberMinMaxRule11.Validate(dateTime, cultureInfo);
                                return validationResult;

                            case "Geometry":
                                validationResult = new ValidationResult(true, null);
                                return validationResult;

                            default:
                                // Unlike the ComboBoxAdv branch, null text here always fails the
                                // regex check, because there is no selected-item shortcut before
                                // it.
                                var regex = new Regex(this.ComboSelectedRuleWrapper.Pattern);
                                if (valueString != null && regex.IsMatch(valueString))
                                {
                                    break;
                                }

                                var message = this.ComboSelectedRuleWrapper.Message;
                                if (string.IsNullOrWhiteSpace(message))
                                {
                                    message = string.Format(TeltaTro.Controls.Properties.Resources.Pattern_Validation, this.ComboSelectedRuleWrapper.Pattern);
                                }

                                validationResult = new ValidationResult(false, message);
                                return validationResult;
                        }
                    }
                    else
                    {
                        // Non-editable ComboBox: an index of -1 means nothing is selected, which
                        // fails unless the bound variable allows no selection.
                        if (!allowNoSelection && cb.SelectedIndex == -1)
                        {
                            return new ValidationResult(false, string.Format(TeltaTro.Controls.Properties.Resources.Combo_Validation));
                        }
                    }
                }

                // Reached by a regex match, a non-editable combo with an acceptable selection, or
                // an Object that is neither combo type, which is always valid.
                return new ValidationResult(true, null);
            }
            catch (Exception)
            {
                // Any exception above, including a null wrapper, a null pattern or a malformed
                // regular expression, is reported with the generic combo message rather than the
                // pattern message.
                validationResult = new ValidationResult(false, string.Format(TeltaTro.Controls.Properties.Resources.Combo_Validation));
            }

            return validationResult;
        }
    }
}
