/*
 * Reads enums back from an enum, a name or any numeric type; null passes through in both
 * directions.
 */
using System;
using System.Globalization;

namespace Core.Mapper.Converters
{
    /// <summary>
    /// Stores an enum as its int value.
    /// </summary>
    public class EnumToIntConverter<TEnum> : ITypeConverter where TEnum : struct, Enum
    {
        public object ConvertToStorage(object value)
        {
            // An enum whose value lies outside the int range throws OverflowException.
            return value == null ? null : (object)Convert.ToInt32(value, CultureInfo.InvariantCulture);
        }

        public object ConvertFromStorage(object value)
        {
            return value == null ? null : (object)ToEnum(value);
        }

        internal static TEnum ToEnum(object value)
        {
            switch (value)
            {
                case TEnum enumValue:
                    return enumValue;
                case string text:
                    return (TEnum)Enum.Parse(typeof(TEnum), text);
                default:
                    // Every numeric type goes through Int64, so a stored 2 or 2L both give the
                    // member whose value is 2. A number that no member defines is kept as it is.
                    return (TEnum)Enum.ToObject(typeof(TEnum), Convert.ToInt64(value, CultureInfo.InvariantCulture));
            }
        }
    }
}
