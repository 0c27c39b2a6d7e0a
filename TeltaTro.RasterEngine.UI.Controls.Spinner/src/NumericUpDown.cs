using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Markup;

namespace TeltaTro.RasterEngine.UI.Controls.Spinner
{
    [TemplatePart(Name = "PART_TextBox", Type = typeof(TextBox))]
    [TemplatePart(Name = "PART_UpButton", Type = typeof(RepeatButton))]
    [TemplatePart(Name = "PART_DownButton", Type = typeof(RepeatButton))]
    public class NumericUpDown : Control
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NumericUpDown"/> class.
        /// </summary>
        public NumericUpDown()
        {
            // This is the current culture. This is independent of thread.
            Culture = (CultureInfo) CultureInfo.CurrentCulture.Clone();
            // Clone first: CultureInfo.CurrentCulture is usually read-only, so its NumberFormat
            // cannot be changed directly. DecimalPlaces is still its default of 0 here, so "F"
            // formatting starts with no fraction digits.
            Culture.NumberFormat.NumberDecimalDigits = DecimalPlaces;
        }

        static NumericUpDown()
        {
            ValueProperty = DependencyProperty.Register("Value", typeof (decimal), typeof (NumericUpDown),
                new PropertyMetadata(decimal.Zero, OnValueChanged, CoerceValue));

            MaxValueProperty = DependencyProperty.Register("MaxValue", typeof (decimal), typeof (NumericUpDown),
                new PropertyMetadata(new decimal(100), OnMaxValueChanged, CoerceMaxValue));
            MinValueProperty = DependencyProperty.Register("MinValue", typeof (decimal), typeof (NumericUpDown),
                new PropertyMetadata(decimal.Zero, OnMinValueChanged, CoerceMinValue));
            DecimalPlacesProperty = DependencyProperty.Register("DecimalPlaces", typeof (int), typeof (NumericUpDown),
                new PropertyMetadata(0, OnDecimalPlacesChanged, CoerceDecimalPlaces));
            DeltaProperty = DependencyProperty.Register("Delta", typeof (decimal), typeof (NumericUpDown),
                new PropertyMetadata(decimal.One, OnDeltaChanged, CoerceDelta));
            HasErrorProperty = DependencyProperty.Register("HasError", typeof (bool), typeof (NumericUpDown),
                new PropertyMetadata(false));

            DefaultStyleKeyProperty.OverrideMetadata(typeof (NumericUpDown),
                new FrameworkPropertyMetadata(typeof (NumericUpDown)));
        }


        /// <summary>
        /// Called when a new template is applied.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            _partTextBox = GetTemplateChild("PART_TextBox") as TextBox;
            _partUpButton = GetTemplateChild("PART_UpButton") as RepeatButton;
            _partDownButton = GetTemplateChild("PART_DownButton") as RepeatButton;

            // Link the input event(s) to our command(s).
            if (_partTextBox != null)
            {
                // Initialize the text for the textbox.
                _partTextBox.Text = Value.ToString("F", Culture);

                // Increment the value when the user presses the up key when in the textbox.
                _partTextBox.InputBindings.Add(new KeyBinding(_incrementCommand, new KeyGesture(Key.Up)));

                // Decrement the value when the user presses the down key when in the textbox.
                _partTextBox.InputBindings.Add(new KeyBinding(_decrementCommand, new KeyGesture(Key.Down)));

                // The bounds are copied into the shared rule before the binding is built.
                // OnMinValueChanged and OnMaxValueChanged keep them in sync after that.
                _numericValidationRule.MinValue = MinValue;
                _numericValidationRule.MaxValue = MaxValue;
                _textValueBinding = new CultureAwareBinding("Value")
                {
                    Culture = Culture,
                    Source = this,
                    NumericValidation = _numericValidationRule,
                    UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
                    ValidatesOnExceptions = true,
                    NotifyOnValidationError = true
                };

                _partTextBox.SetBinding(TextBox.TextProperty, _textValueBinding);

                var textBox = _partTextBox;
                Validation.AddErrorHandler(textBox, OnValidationError);
                // The handler is removed on Unloaded and added again on Loaded. If the template
                // is applied again, a new handler is added to the new text box.
                textBox.Loaded += (sender, args) =>
                {
                    Validation.RemoveErrorHandler(textBox, OnValidationError);
                    Validation.AddErrorHandler(textBox, OnValidationError);
                };
                textBox.Unloaded += (sender, args) =>
                {
                    Validation.RemoveErrorHandler(textBox, OnValidationError);
                };
            }

            // Link the repeat increment button to our command.
            if (_partUpButton != null)
            {
                _partUpButton.Command = _incrementCommand;
                // Command bindings are added each time the template is applied, so re-templating
                // adds duplicate bindings to this control.
                CommandBindings.Add(new CommandBinding(_incrementCommand,
                    (o, e) => IncrementValue(),
                    (s, a) => CanIncrementValue(a)));
            }

            // Link the repeat decrement button to our command.
            if (_partDownButton != null)
            {
                _partDownButton.Command = _decrementCommand;
                CommandBindings.Add(new CommandBinding(_decrementCommand,
                    (o, e) => DecrementValue(),
                    (s, a) => CanDecrementValue(a)));
            }
        }

        // List of all current ValidationError's
        private List<ValidationError> errorList = new List<ValidationError>();
        private TextBox _partTextBox;
        private RepeatButton _partUpButton;
        private RepeatButton _partDownButton;
        private CultureAwareBinding _textValueBinding;

        private RoutedUICommand _incrementCommand =
            new RoutedUICommand("Increment the Value by Delta", "IncrementValue", typeof (NumericUpDown),
                new InputGestureCollection() {new KeyGesture(Key.Up)});

        private RoutedUICommand _decrementCommand =
            new RoutedUICommand("Decrement the Value by Delta", "DecrementValue", typeof (NumericUpDown),
                new InputGestureCollection() {new KeyGesture(Key.Down)});

        // What Culture we are using.
        protected readonly CultureInfo Culture;
        private NumericValidationRule _numericValidationRule = new NumericValidationRule();

        /// <summary>
        /// Errors are counted so that HasError only clears once every reported error has been
        /// removed, not on the first removal.
        /// </summary>
        private void OnValidationError(object sender, ValidationErrorEventArgs validationErrorEventArgs)
        {
            if (validationErrorEventArgs.Action == ValidationErrorEventAction.Added)
            {
                errorList.Add(validationErrorEventArgs.Error);
                HasError = true;
            }
            else
            {
                // A Removed action comes only for an error that was added earlier; Remove does
                // nothing if the error is not found.
                errorList.Remove(validationErrorEventArgs.Error);

                if (errorList.Count <= 0)
                {
                    HasError = false;
                }
            }
        }

        private void CanDecrementValue(CanExecuteRoutedEventArgs args)
        {
            // Decrement is disabled once Value reaches MinValue, so the buttons and keys cannot
            // step below it. The clamp in DecrementValue still handles a Delta larger than the
            // remaining gap.
            args.CanExecute = (Value > MinValue);
        }

        private void DecrementValue()
        {
            // Each assignment goes through CoerceValue, so rounding is applied both before and
            // after clamping. For example, with Value 1, Delta 5 and MinValue 0, the result is -4
            // and is clamped to 0.
            Value -= Delta;

            if (Value > MaxValue)
            {
                Value = MaxValue;
            }

            if (Value < MinValue)
            {
                Value = MinValue;
            }
        }

        private void CanIncrementValue(CanExecuteRoutedEventArgs args)
        {
            args.CanExecute = (Value < MaxValue);
        }

        private void IncrementValue()
        {
            // With Value 98, Delta 5 and MaxValue 100, the value steps to 103 and is clamped to
            // 100. A negative Delta would move the other way, and the clamps handle that too.
            Value += Delta;

            if (Value > MaxValue)
            {
                Value = MaxValue;
            }

            if (Value < MinValue)
            {
                Value = MinValue;
            }
        }

        public static readonly DependencyProperty ValueProperty;

        /// <summary>
        /// Gets or sets the value, the control is presenting.
        /// </summary>
        public decimal Value
        {
            get => (decimal) GetValue(ValueProperty);
            set => SetValue(ValueProperty, value);
        }

        /// <summary>
        /// Handles changes to the Value property.
        /// </summary>
        /// <param name="element">The <see cref="DependencyObject"/> the
        /// property has been changed for.
        /// It is required to be of type <see cref="NumericUpDown" />.</param>
        /// <param name="e">Event data for the event.</param>
        static void OnValueChanged(DependencyObject element,
            DependencyPropertyChangedEventArgs e)
        {
        }

        /// <summary>
        /// Coerces the Value value.
        /// </summary>
        /// <param name="element">The <see cref="DependencyObject"/>.</param>
        /// <param name="baseValue">The basic target value to coerce.</param>
        /// <returns>The coerced value.</returns>
        static object CoerceValue(DependencyObject element,
            object baseValue)
        {
            var value = (decimal) baseValue;
            if (element is NumericUpDown)
            {
                var control = element as NumericUpDown;
                // Values are rounded to DecimalPlaces but not clamped to MinValue and MaxValue
                // here; the range is kept by IncrementValue, DecrementValue and the text
                // validation rule. Math.Round uses banker's rounding, so with 1 place 2.25 becomes
                // 2.2 and 2.35 becomes 2.4.
                value = Math.Round(value, control.DecimalPlaces);
            }
            return value;
        }

        public static readonly DependencyProperty MaxValueProperty;

        /// <summary>
        /// Gets or sets the maximum value the control should present.
        /// </summary>
        public decimal MaxValue
        {
            get => (decimal) GetValue(MaxValueProperty);
            set => SetValue(MaxValueProperty, value);
        }

        /// <summary>
        /// Handles changes to the MaxValue property.
        /// </summary>
        /// <param name="element">The <see cref="DependencyObject"/> the
        /// property has been changed for.
        /// It is required to be of type <see cref="NumericUpDown" />.</param>
        /// <param name="e">Event data for the event.</param>
        static void OnMaxValueChanged(DependencyObject element,
            DependencyPropertyChangedEventArgs e)
        {
            if (element is NumericUpDown)
            {
                var control = element as NumericUpDown;

                control._numericValidationRule.MaxValue = (decimal) e.NewValue;

                // The rule's bounds change and the binding is rebuilt, so the text box rebinds
                // with the new range. This runs before OnApplyTemplate when MaxValue is set in
                // markup, and _partTextBox is null until then.
                control._textValueBinding = new CultureAwareBinding("Value")
                {
                    Culture = control.Culture,
                    Source = control,
                    NumericValidation = control._numericValidationRule,
                    UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
                    ValidatesOnExceptions = true,
                    NotifyOnValidationError = true
                };

                if (control._partTextBox != null)
                {
                    control._partTextBox.SetBinding(TextBox.TextProperty, control._textValueBinding);
                }
            }
        }

        /// <summary>
        /// Coerces the MaxValue value.
        /// </summary>
        /// <param name="element">The <see cref="DependencyObject"/>.</param>
        /// <param name="baseValue">The basic target value to coerce.</param>
        /// <returns>The coerced value.</returns>
        static object CoerceMaxValue(DependencyObject element,
            object baseValue)
        {
            var value = (decimal) baseValue;
            if (element is NumericUpDown)
            {
                var control = element as NumericUpDown;
                // Lowering MaxValue below MinValue pulls MinValue down to match, so MinValue <=
                // MaxValue always holds. CoerceMinValue then sees a value equal to MaxValue and
                // does not recurse.
                if (value < control.MinValue)
                {
                    control.MinValue = value;
                }
            }
            return value;
        }

        public static readonly DependencyProperty MinValueProperty;

        /// <summary>
        /// Gets or sets the minimum value the control should present.
        /// </summary>
        public decimal MinValue
        {
            get => (decimal) GetValue(MinValueProperty);
            set => SetValue(MinValueProperty, value);
        }

        /// <summary>
        /// Handles changes to the MinValue property.
        /// </summary>
        /// <param name="element">The <see cref="DependencyObject"/> the
        /// property has been changed for.
        /// It is required to be of type <see cref="NumericUpDown" />.</param>
        /// <param name="e">Event data for the event.</param>
        static void OnMinValueChanged(DependencyObject element,
            DependencyPropertyChangedEventArgs e)
        {
            if (element is NumericUpDown)
            {
                var control = element as NumericUpDown;

                control._numericValidationRule.MinValue = (decimal) e.NewValue;

                // This does the same as OnMaxValueChanged, but for the lower bound.
                control._textValueBinding = new CultureAwareBinding("Value")
                {
                    Culture = control.Culture,
                    Source = control,
                    NumericValidation = control._numericValidationRule,
                    UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
                    ValidatesOnExceptions = true,
                    NotifyOnValidationError = true
                };

                if (control._partTextBox != null)
                {
                    control._partTextBox.SetBinding(TextBox.TextProperty, control._textValueBinding);
                }
            }
        }

        /// <summary>
        /// Coerces the MinValue value.
        /// </summary>
        /// <param name="element">The <see cref="DependencyObject"/>.</param>
        /// <param name="baseValue">The basic target value to coerce.</param>
        /// <returns>The coerced value.</returns>
        static object CoerceMinValue(DependencyObject element,
            object baseValue)
        {
            var value = (decimal) baseValue;
            if (element is NumericUpDown)
            {
                var control = element as NumericUpDown;
                // This mirrors CoerceMaxValue: raising MinValue above MaxValue pushes MaxValue up
                // to match.
                if (value > control.MaxValue)
                {
                    control.MaxValue = value;
                }
            }
            return value;
        }

        public static readonly DependencyProperty DecimalPlacesProperty;

        /// <summary>
        /// Gets or sets the amount of decimal places the control should present.
        /// </summary>
        public int DecimalPlaces
        {
            get => (int) GetValue(DecimalPlacesProperty);
            set => SetValue(DecimalPlacesProperty, value);
        }

        /// <summary>
        /// Handles changes to the DecimalPlaces property.
        /// </summary>
        /// <param name="element">The <see cref="DependencyObject"/> the
        /// property has been changed for.
        /// It is required to be of type <see cref="NumericUpDown" />.</param>
        /// <param name="e">Event data for the event.</param>
        static void OnDecimalPlacesChanged(DependencyObject element,
            DependencyPropertyChangedEventArgs e)
        {
            var control = (NumericUpDown) element;

            var value = (int) e.NewValue;

            // Manipulate the formatting of how many decimal places we show in our value.
            control.Culture.NumberFormat.NumberDecimalDigits = value;

            // This will cause our value to be coerced.
            control.InvalidateProperty(ValueProperty);
        }

        /// <summary>
        /// Coerces the DecimalPlaces value.
        /// </summary>
        /// <param name="element">The <see cref="DependencyObject"/>.</param>
        /// <param name="baseValue">The basic target value to coerce.</param>
        /// <returns>The coerced value.</returns>
        static object CoerceDecimalPlaces(DependencyObject element,
            object baseValue)
        {
            var value = (int) baseValue;
            // The range 0 to 28 matches the scale decimal supports; Math.Round throws for digits
            // outside it, so CoerceValue depends on this clamp.
            if (value < 0)
            {
                value = 0;
            }
            else if (value > 28)
            {
                value = 28;
            }
            return value;
        }

        public static readonly DependencyProperty DeltaProperty;

        /// <summary>
        /// Gets or sets the value used to increment or decrement the NumericUpDown's value.
        /// </summary>
        public decimal Delta
        {
            get => (decimal) GetValue(DeltaProperty);
            set => SetValue(DeltaProperty, value);
        }

        /// <summary>
        /// Handles changes to the Delta property.
        /// </summary>
        /// <param name="element">The <see cref="DependencyObject"/> the
        /// property has been changed for.
        /// It is required to be of type <see cref="NumericUpDown" />.</param>
        /// <param name="e">Event data for the event.</param>
        static void OnDeltaChanged(DependencyObject element,
            DependencyPropertyChangedEventArgs e)
        {
        }

        /// <summary>
        /// Coerces the Delta value.
        /// </summary>
        /// <param name="element">The <see cref="DependencyObject"/>.</param>
        /// <param name="baseValue">The basic target value to coerce.</param>
        /// <returns>The coerced value.</returns>
        static object CoerceDelta(DependencyObject element,
            object baseValue)
        {
            return (decimal) baseValue;
        }

        public static readonly DependencyProperty HasErrorProperty;

        /// <summary>
        /// Gets or sets True if this NumericUpDown instance has an error that needs to be cleared.
        /// </summary>
        /// <returns>
        /// True if the NumericUpDown instance has an error the user needs to clear.
        /// </returns>
        public bool HasError
        {
            get => (bool) GetValue(HasErrorProperty);
            set => SetValue(HasErrorProperty, value);
        }
    }

    /// <summary>
    /// Validation rule for numeric values within a range
    /// </summary>
    public class NumericValidationRule : ValidationRule
    {
        private const string InvalidInput = "Please enter valid number !";
        private CultureInfo _cultureToUse = CultureInfo.CurrentCulture;

        /// <summary>
        /// Initializes a new instance of the <see cref="NumericValidationRule"/> class.
        /// </summary>
        public NumericValidationRule()
        {
            MaxValue = new decimal(100);
            MinValue = decimal.Zero;
        }

        public CultureInfo Culture
        {
            get => _cultureToUse;
            set => _cultureToUse = value;
        }

        public decimal MaxValue { get; set; }

        public decimal MinValue { get; set; }

        /// <summary>
        /// Performs validation checks on a value.
        /// </summary>
        /// <param name="value">The value from the binding target to check.</param>
        /// <param name="cultureInfo">The culture to use in this rule.</param>
        /// <returns>A <see cref="T:System.Windows.Controls.ValidationResult" /> object.</returns>
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            // The cast assumes the binding passes the raw text, because the rule runs before the
            // converter. This holds for the default ValidationStep RawProposedValue.
            if (!string.IsNullOrEmpty((string) value))
            {
                decimal num;
                // The parse uses the current thread culture, not Culture. Calling
                // ToString(Culture) on a string returns the same string.
                if (!decimal.TryParse(((string) value).ToString(Culture), out num))
                {
                    return new ValidationResult(false, InvalidInput);
                }
                else
                {
                    if (num > MaxValue)
                    {
                        return new ValidationResult(false, InvalidInput);
                    }
                    if (num < MinValue)
                    {
                        return new ValidationResult(false, InvalidInput);
                    }
                    return new ValidationResult(true, null);
                }
            }
            // An empty or null text is rejected, so clearing the box sets HasError. The Value
            // keeps its last value, because a failed rule stops the update to the source.
            return new ValidationResult(false, InvalidInput);
        }
    }

    public class DecimalToStringConvertor : MarkupExtension, IValueConverter
    {
        private IValueConverter _convertor;

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            // The same converter instance is returned every time this markup extension is used in
            // XAML.
            return _convertor ?? (_convertor = new DecimalToStringConvertor());
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // "F" uses the culture's NumberDecimalDigits, which the control sets to DecimalPlaces
            // through its cloned Culture. For example, 2.5 with 2 places shows as "2.50".
            return ((decimal) value).ToString("F", culture);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (string.IsNullOrEmpty((string) value))
            {
                // Empty or unparsable text converts to zero. In the control the validation rule
                // rejects such text first, so this path does not reach Value there.
                return decimal.Zero;
            }

            var retValue = new decimal();
            // The parse uses the current thread culture, not the converter culture passed in.
            if (!decimal.TryParse(((string) value).ToString(culture), out retValue))
            {
                return decimal.Zero;
            }

            return retValue;
        }
    }

    /// <summary>
    /// A culture aware binding with converter and validation!
    /// </summary>
    public class CultureAwareBinding : Binding
    {
        public CultureAwareBinding()
            : this(null)
        {
        }

        private NumericValidationRule _numericValidationRule = new NumericValidationRule();
        private CultureInfo _cultureToUse = CultureInfo.CurrentCulture;

        public CultureAwareBinding(string property) : base(property)
        {
            Converter =
                new DecimalToStringConvertor();
            // A default rule is added at construction. Setting NumericValidation replaces it, so
            // the binding holds only one rule.
            ValidationRules.Add(NumericValidation);
        }

        public CultureInfo Culture
        {
            get => _cultureToUse;
            set
            {
                _cultureToUse = value;
                // ConverterCulture passes this culture to DecimalToStringConvertor, so the text
                // follows the control's decimal places. A culture set before NumericValidation is
                // replaced does not reach the new rule.
                ConverterCulture = _cultureToUse;
                NumericValidation.Culture = _cultureToUse;
            }
        }

        public NumericValidationRule NumericValidation
        {
            get => _numericValidationRule;
            set
            {
                _numericValidationRule = value;
                ValidationRules.Clear();
                ValidationRules.Add(NumericValidation);
            }
        }
    }
}
