/*
 * Holds an integer range as two dependency properties, so the bounds can be set through XAML
 * bindings, which a plain object could not accept. The defaults span the full Int32 range, so an
 * unset bound imposes no limit.
 */
using System.Windows;

namespace WelviVio
{    
    public class Int32RangeChecker : DependencyObject
    {
        public static readonly DependencyProperty MinimumProperty =
            DependencyProperty.Register("Minimum", typeof(int), 
            typeof(Int32RangeChecker), new UIPropertyMetadata(int.MinValue));
        public int Minimum
        {
            get { return (int)GetValue(MinimumProperty); }
            set { SetValue(MinimumProperty, value); }
        }

        public static readonly DependencyProperty MaximumProperty =
            DependencyProperty.Register("Maximum", typeof(int), 
            typeof(Int32RangeChecker), new UIPropertyMetadata(int.MaxValue));
        public int Maximum
        {
            get { return (int)GetValue(MaximumProperty); }
            set { SetValue(MaximumProperty, value); }
        }
    }
}
