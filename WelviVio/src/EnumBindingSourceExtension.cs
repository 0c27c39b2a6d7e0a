using System;
using System.Windows.Markup;

namespace WelviVio
{
    /// <summary>
    /// This MarkupConverter provides xaml with the ability to bind with an Enum.
    /// </summary>
    public class EnumBindingSourceExtension : MarkupExtension
    {
        /// <summary>
        /// Null is allowed here; ProvideValue rejects it later.
        /// </summary>
        private Type _enumType;
        public Type EnumType
        {
            get { return this._enumType; }
            set
            {
                if (value != this._enumType)
                {
                    if (null != value)
                    {
                        // A nullable enum such as Foo? is accepted by checking its underlying
                        // type.
                        Type enumType = Nullable.GetUnderlyingType(value) ?? value;

                        if (!enumType.IsEnum)
                            throw new ArgumentException("Type must be for an Enum.");
                    }

                    this._enumType = value;
                }
            }
        }

        /// <summary>
        /// Default constructor.  If not used, the type of an Enum must also be
        /// set, otherwise an exception will be thrown.
        /// </summary>
        public EnumBindingSourceExtension() { }

        /// <summary>
        /// Custom constructor which accepts the type of an Enum used as
        /// the binding source object.
        /// </summary>
        /// <param name="enumType">Type of an enum</param>
        public EnumBindingSourceExtension(Type enumType)
        {
            this.EnumType = enumType;
        }

        /// <summary>
        /// Returns the values of the Enum.
        /// </summary>
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            if (null == this._enumType)
                throw new InvalidOperationException("The EnumType must be specified.");

            Type actualEnumType = Nullable.GetUnderlyingType(this._enumType) ?? this._enumType;
            Array enumValues = Enum.GetValues(actualEnumType);

            // For a non-nullable enum the values are returned as they are.
            if (actualEnumType == this._enumType)
                return enumValues;

            // A nullable enum gets one extra leading slot left at its default, so with three
            // values the array has four and the values occupy indexes 1 to 3.
            Array tempArray = Array.CreateInstance(actualEnumType, enumValues.Length + 1);
            enumValues.CopyTo(tempArray, 1);
            return tempArray;
        }
    }
}
