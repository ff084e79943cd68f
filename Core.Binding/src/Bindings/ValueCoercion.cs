using System;
using System.Globalization;

namespace Core.Binding.Bindings
{
    internal static class ValueCoercion
    {
        /// <summary>
        /// Makes a value fit a property of the given type: null becomes the type's default, other
        /// convertible values are changed to the type (e.g. decimal to string).
        /// </summary>
        public static object Coerce(object value, Type type)
        {
            if (value == null)
            {
                return type.IsValueType ? Activator.CreateInstance(type) : null;
            }

            if (type.IsInstanceOfType(value))
            {
                return value;
            }

            var underlying = Nullable.GetUnderlyingType(type) ?? type;
            if (underlying.IsEnum)
            {
                return value is string text ? Enum.Parse(underlying, text) : Enum.ToObject(underlying, value);
            }

            return Convert.ChangeType(value, underlying, CultureInfo.CurrentCulture);
        }
    }
}
