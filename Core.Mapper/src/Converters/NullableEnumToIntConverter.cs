using System;
using System.Globalization;

namespace Core.Mapper.Converters
{
    /// <summary>
    /// Stores a nullable enum as its int value, and null as null.
    /// </summary>
    public class NullableEnumToIntConverter<TEnum> : ITypeConverter where TEnum : struct, Enum
    {
        public object ConvertToStorage(object value)
        {
            return value == null ? null : (object)Convert.ToInt32(value, CultureInfo.InvariantCulture);
        }

        public object ConvertFromStorage(object value)
        {
            return value == null ? null : (object)(TEnum?)EnumToIntConverter<TEnum>.ToEnum(value);
        }
    }
}
