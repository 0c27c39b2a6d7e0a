using System;
using System.Linq;
using System.Windows.Controls;
using LANVARIO.MIPro.Properties;
namespace LANVARIO.MelsaNex
{
    ///<summary>
    ///Developers can use this class to validate whether the value entered by the user is within the expected range, min and max.
    ///</summary>
 /// <example>
 ///The following code demonstrates how the MinMaxRule class should be used to validate the input supplied by the user for the Shape values. The Min property is the minimum value of the range and the Max property is 
 ///the maximum value of the range. An error is shown to the user if the value entered is outside the range, or it is an invalid number.
 ///<code>
 ///<TextBox x:Name="ShapeCentroidXTextBox" Margin="90,0,8,3" Grid.Row="10" Height="25" VerticalAlignment="Bottom">
 ///   <TextBox.Text>
 ///      <Binding Path="CentroidX" Mode="TwoWay" UpdateSourceTrigger="Default" NotifyOnValidationError="True">
 ///          <Binding.ValidationRules>
 ///            <DataErrorValidationRule />
 ///            <local:MinMaxRule Min="{x:Static sys:Double.MinValue}" Max="{x:Static sys:Double.MaxValue}" />
 ///          </Binding.ValidationRules>
 ///      </Binding>
 ///   </TextBox.Text>
 ///</TextBox>
 ///</code>
 ///</example>
    public class MinMaxRule : ValidationRule
    {
        /// <summary>
        /// Both bounds default to the full int range, so a bound left unset never rejects a value.
        /// </summary>
        private int _min = int.MinValue;
        private int _max = int.MaxValue;
        public MinMaxRule()
        {
        }
        ///<summary>
 /// The minimum of the numeric range of values. A min value of zero makes the numeric range non-negative.
 ///</summary>
        public int Min
        {
            get { return this._min; }
            set { this._min = value; }
        }
        ///<summary>
 /// The maximum of the numeric range of values. The default value is "2147483647". A max value of zero makes the numeric range non-positive.
 ///</summary>
        public int Max
        {
            get { return this._max; }
            set { this._max = value; }
        }
        ///<summary>
 /// Checks if the input value is within the entered range.
 ///</summary>
        public override ValidationResult Validate(object value, System.Globalization.CultureInfo cultureInfo)
        {
            int inputValue = 0;
            try
            {
                // A non-string value or null throws here and is returned as an invalid result with
                // the exception text. Empty text skips parsing and is checked as 0.
                if (((string)value).Length > 0)
                {
                    // Int32.Parse uses the current culture, not the cultureInfo argument. Text
                    // beyond the int range throws OverflowException, which is reported the same
                    // way.
                    inputValue = Int32.Parse((String)value);
                }
            }
            catch (Exception e)
            {
                return new ValidationResult(false, e.Message);
            }
            // The order picks the message. With only Max set, only the max is named. With only Min
            // set, only the min is named. With both set, the range is named. For example, Min=0
            // with input -5 gives the min message for 0, and Min=1, Max=10 with input 11 gives the
            // range message.
            if (this.Min == int.MinValue && inputValue > this.Max)
            {
                return new ValidationResult(false, string.Format(Resources.OD_LESSTHANMAX, this.Max));
            }
            else if (this.Max == int.MaxValue && inputValue < this.Min)
            {
                return new ValidationResult(false, string.Format(Resources.OD_GREATERTHANMIN, this.Min));
            }
            else if (inputValue < this.Min || inputValue > this.Max)
            {
                return new ValidationResult(false, string.Format(Resources.OD_BETWEENRANGE, this.Min, this.Max));
            }
            return new ValidationResult(true, null);
        }
    }
    
    ///<summary>
 /// Developers can use this class to validate whether the value entered for the brush pattern is within the range of allowed values.
 ///</summary>
 /// <example>
 /// The following code demonstrates how the BrushPatternRule class should be used to validate the input supplied for the BrushPattern properties. An error is shown to the user if the value entered is outside 
 /// the range, or it is an invalid number.
 ///<code>
 ///<TextBox x:Name="StyleBrushPatternTextBox" Margin="90,3,0,0" Grid.Row="3">
 ///   <TextBox.Text>
 ///      <Binding Path="BrushPattern" Mode="TwoWay" UpdateSourceTrigger="PropertyChanged" NotifyOnValidationError="True">
 ///        <Binding.ValidationRules>
 ///            <DataErrorValidationRule />
 ///            <local:BrushPatternRule />
 ///         </Binding.ValidationRules>
 ///      </Binding>
 ///   </TextBox.Text>
 ///</TextBox>
 /// </code>
 ///</example>
    public class BrushPatternRule : ValidationRule
    {
        public BrushPatternRule()
            : base()
        {
        }
        ///<summary>
 /// Checks if the input value is within the range and is not a custom fill brush pattern.
 ///</summary>
        public override ValidationResult Validate(object value, System.Globalization.CultureInfo cultureInfo)
        {
            // Empty text is treated as 0, which the first check below rejects. Parse failures show
            // the exception text, not a resource string.
            int inputValue = 0;
            try
            {
                if (((string)value).Length > 0)
                {
                    inputValue = Int32.Parse((String)value);
                }
            }
            catch (Exception e)
            {
                return new ValidationResult(false, e.Message);
            }
            if (inputValue < 1)//Check if the brush pattern is not custom
            {
                return new ValidationResult(false, Resources.OD_INVALIDPATTERN);
            }
            else if ((inputValue >= 9 && inputValue < 12) || inputValue > 175)
            {
                return new ValidationResult(false, Resources.OD_INVALIDPATTERN);
            }
            return new ValidationResult(true, null);
        }
    }
}
