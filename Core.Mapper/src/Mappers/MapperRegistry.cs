/*
 * Tries conversions in a fixed order: null, a value already of the type, enums, the special
 * converters, element-wise collection conversion and then IConvertible. Anything left is returned
 * unchanged.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Core.Mapper.Configuration;

namespace Core.Mapper.Mappers
{
    /// <summary>
    /// Converts stored plain values to member types. Besides the conversions between primitive
    /// types it holds conversions for the types a text format keeps as strings.
    /// </summary>
    public class MapperRegistry : IMapperRegistry
    {
        /// <summary>
        /// The table is keyed by the underlying non-nullable type. A number given for TimeSpan
        /// counts ticks, so 600000000 gives one minute, and a string such as "01:30:00" is parsed
        /// with the invariant culture. For DateTime, RoundtripKind keeps a trailing Z as Utc. A
        /// DateTime turned into a DateTimeOffset takes its offset from its Kind.
        /// </summary>
        private readonly Dictionary<Type, Func<object, object>> _converters = new Dictionary<Type, Func<object, object>>
        {
            [typeof(Guid)] = value => Guid.Parse(value.ToString()),
            [typeof(TimeSpan)] = value => value is string text
                ? TimeSpan.Parse(text, CultureInfo.InvariantCulture)
                : TimeSpan.FromTicks(Convert.ToInt64(value, CultureInfo.InvariantCulture)),
            [typeof(DateTime)] = value => value is DateTimeOffset dateTimeOffset
                ? dateTimeOffset.DateTime
                : DateTime.Parse(value.ToString(), CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind),
            [typeof(DateTimeOffset)] = value => value is DateTime dateTime
                ? new DateTimeOffset(dateTime)
                : DateTimeOffset.Parse(value.ToString(), CultureInfo.InvariantCulture)
        };

        public object ConvertFromStorage(object value, Type targetType)
        {
            if (value == null)
            {
                // Null is returned even when the target is a non-nullable value type.
                return null;
            }
            // int? is treated as int, so nullable members use the same conversions.
            var type = Nullable.GetUnderlyingType(targetType) ?? targetType;
            if (type.IsInstanceOfType(value))
            {
                // A matching value is returned itself, not a copy.
                return value;
            }
            if (type.IsEnum)
            {
                return value is string text
                    ? Enum.Parse(type, text)
                    : Enum.ToObject(type, Convert.ToInt64(value, CultureInfo.InvariantCulture));
            }
            if (_converters.TryGetValue(type, out var convert))
            {
                return convert(value);
            }
            // Strings and dictionaries are excluded. For example, object[] {1L, 2L} converts item
            // by item into int[] {1, 2}.
            if (value is IEnumerable items && !(value is string) && !(value is IDictionary))
            {
                var elementType = CollectionTypes.GetElementType(type);
                if (elementType != null)
                {
                    return CollectionTypes.Create(type, elementType,
                        items.Cast<object>().Select(item => ConvertFromStorage(item, elementType)).ToList());
                }
            }
            if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(type))
            {
                // This covers conversions such as long to int or a string to a number. An
                // out-of-range value throws OverflowException, and a malformed string throws
                // FormatException.
                return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
            }
            // Whether the unchanged value fits the member is left to the caller's cast.
            return value;
        }
    }
}
