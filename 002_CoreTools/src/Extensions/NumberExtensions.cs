using System;

namespace Core.Tools.Extensions
{
    public static class NumberExtensions
    {
        public static decimal ToAbsDecimal(this decimal value) => Math.Abs(value);

        public static decimal ToAbsDecimal(this double value) => Math.Abs((decimal)value);

        public static decimal? ToAbsDecimal(this decimal? value) => value.HasValue ? Math.Abs(value.Value) : (decimal?)null;

        public static decimal? ToAbsDecimal(this double? value) => value.HasValue ? Math.Abs((decimal)value.Value) : (decimal?)null;

        public static double? ToNullableDouble(this decimal? value) => value.HasValue ? (double)value.Value : (double?)null;

        public static decimal? ToNullableDecimal(this double? value) => value.HasValue ? (decimal)value.Value : (decimal?)null;
    }
}
