// Stand-in for the Syncfusion WPF suite (commercial, not served): the numeric UpDown box, written from the
// project's callers (Value, MinValue, Step, NumberDecimalDigits, ValueChanged). A text box with
// up/down buttons.
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Syncfusion.Windows.Shared
{
    public partial class UpDown : ContentControl
    {
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
            nameof(Value), typeof(double?), typeof(UpDown),
            new FrameworkPropertyMetadata(0d, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnValueChanged, CoerceValue));

        public static readonly DependencyProperty MinValueProperty = DependencyProperty.Register(
            nameof(MinValue), typeof(double), typeof(UpDown), new PropertyMetadata(double.MinValue));

        public static readonly DependencyProperty MaxValueProperty = DependencyProperty.Register(
            nameof(MaxValue), typeof(double), typeof(UpDown), new PropertyMetadata(double.MaxValue));

        public static readonly DependencyProperty StepProperty = DependencyProperty.Register(
            nameof(Step), typeof(double), typeof(UpDown), new PropertyMetadata(1d));

        public static readonly DependencyProperty NumberDecimalDigitsProperty = DependencyProperty.Register(
            nameof(NumberDecimalDigits), typeof(int), typeof(UpDown), new PropertyMetadata(0, (d, e) => ((UpDown)d).ShowValue()));

        private readonly TextBox _text = new TextBox { VerticalContentAlignment = VerticalAlignment.Center };

        public UpDown()
        {
            var up = new RepeatButton { Content = "\u25B2", FontSize = 6, Padding = new Thickness(2, 0, 2, 0) };
            var down = new RepeatButton { Content = "\u25BC", FontSize = 6, Padding = new Thickness(2, 0, 2, 0) };
            up.Click += (s, e) => Value = (Value ?? 0) + Step;
            down.Click += (s, e) => Value = (Value ?? 0) - Step;
            _text.LostFocus += (s, e) => CommitText();

            var buttons = new UniformGrid { Rows = 2, Columns = 1 };
            buttons.Children.Add(up);
            buttons.Children.Add(down);
            var dock = new DockPanel();
            DockPanel.SetDock(buttons, Dock.Right);
            dock.Children.Add(buttons);
            dock.Children.Add(_text);
            Content = dock;
            ShowValue();
        }

        /// <summary>Raised when Value changes, with the old and new value.</summary>
        public event PropertyChangedCallback ValueChanged;

        public double? Value
        {
            get { return (double?)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        public double MinValue
        {
            get { return (double)GetValue(MinValueProperty); }
            set { SetValue(MinValueProperty, value); }
        }

        public double MaxValue
        {
            get { return (double)GetValue(MaxValueProperty); }
            set { SetValue(MaxValueProperty, value); }
        }

        public double Step
        {
            get { return (double)GetValue(StepProperty); }
            set { SetValue(StepProperty, value); }
        }

        public int NumberDecimalDigits
        {
            get { return (int)GetValue(NumberDecimalDigitsProperty); }
            set { SetValue(NumberDecimalDigitsProperty, value); }
        }

        private static object CoerceValue(DependencyObject d, object value)
        {
            var upDown = (UpDown)d;
            if (value is double v)
            {
                return Math.Max(upDown.MinValue, Math.Min(upDown.MaxValue, v));
            }

            return value;
        }

        private static void OnValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var upDown = (UpDown)d;
            upDown.ShowValue();
            upDown.ValueChanged?.Invoke(d, e);
        }

        private void CommitText()
        {
            if (double.TryParse(_text.Text, NumberStyles.Float, CultureInfo.CurrentCulture, out double v))
            {
                Value = v;
            }
            else
            {
                ShowValue();
            }
        }

        private void ShowValue()
        {
            var v = Value;
            _text.Text = v.HasValue ? v.Value.ToString("F" + NumberDecimalDigits, CultureInfo.CurrentCulture) : string.Empty;
        }
    }
}
