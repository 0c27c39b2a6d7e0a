using System;
using System.Windows;

namespace TeltaTro.Controls.Controls
{
    /// <summary>
    /// Wrapper class to make IntegerMinMaxRule Bindable
    /// </summary>
    public class IntegerMinMaxRuleWrapper : DependencyObject
    {
        /// <summary>
        /// Defaults are the Int64 extremes, so an unbound Min or Max places no limit.
        /// </summary>
        public static readonly DependencyProperty MinProperty =
            DependencyProperty.Register("Min", typeof(Int64), typeof(IntegerMinMaxRuleWrapper), new FrameworkPropertyMetadata(Int64.MinValue));

        public Int64 Min
        {
            get
            {
                return (Int64)this.GetValue(MinProperty);
            }
            set
            {
                this.SetValue(MinProperty, value);
            }
        }
        /// <summary>
        /// Ideally the maximum value we can do is Int32MaxValue but in actuality we should
        /// cater for Uint32 hence should be an Int64 beacuse MaxInt32 in MapBasic is in fact a UInt32.
        /// </summary>
        public static readonly DependencyProperty MaxProperty =
            DependencyProperty.Register("Max", typeof(Int64), typeof(IntegerMinMaxRuleWrapper), new FrameworkPropertyMetadata(Int64.MaxValue));

        /// <summary>
        /// Compared inclusively against the parsed Int64 input; keep Max at or above Min or every
        /// entry fails.
        /// </summary>
        public Int64 Max
        {
            get
            {
                return (Int64)this.GetValue(MaxProperty);
            }
            set
            {
                this.SetValue(MaxProperty, value);
            }
        }
    }
}
