/*
 * Exposes Min and Max as bindable dependency properties for FloatMinMaxRule, which rejects a
 * parsed value below Min or above Max.
 */
using System.Windows;

namespace TeltaTro.Controls.Controls
{
    /// <summary>
    /// Wrapper class to make FloatMinMaxRule Bindable
    /// </summary>
    public class FloatMinMaxRuleWrapper : DependencyObject
    {
        /// <summary>
        /// The defaults double.MinValue and double.MaxValue leave an unbound side open to every
        /// finite value; with only Max bound to 10, -1e300 still passes.
        /// </summary>
        public static readonly DependencyProperty MinProperty =
            DependencyProperty.Register("Min", typeof(double), typeof(FloatMinMaxRuleWrapper), new FrameworkPropertyMetadata(double.MinValue));

        public double Min
        {
            get
            {
                return (double)this.GetValue(MinProperty);
            }
            set
            {
                this.SetValue(MinProperty, value);
            }
        }

        public static readonly DependencyProperty MaxProperty =
            DependencyProperty.Register("Max", typeof(double), typeof(FloatMinMaxRuleWrapper), new FrameworkPropertyMetadata(double.MaxValue));

        public double Max
        {
            get
            {
                return (double)this.GetValue(MaxProperty);
            }
            set
            {
                this.SetValue(MaxProperty, value);
            }
        }
    }
}
