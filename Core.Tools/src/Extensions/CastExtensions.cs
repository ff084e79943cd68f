/*
 * Wraps casts and numeric conversions between object, int, float, double and decimal in named
 * methods.
 */
namespace Core.Tools.Extensions
{
    public static class CastExtensions
    {
        public static T CastTo<T>(this object @object)
        {
            return (T)@object;
        }

        public static int ToInt(this float @float)
        {
            // checked makes NaN or an out-of-range float throw OverflowException; the fraction is
            // truncated, so 2.9f gives 2.
            return checked((int)@float);
        }

        public static int ToInt(this double value)
        {
            return checked((int) value);
        }

        public static double ToDouble(this int value)
        {
            return value;
        }

        public static double ToDouble(this float value)
        {
            return value;
        }

        public static double ToDouble(this decimal value)
        {
            return (double)value;
        }

        public static decimal ToDecimal(this double value)
        {
            // Throws OverflowException for NaN, infinity or values beyond decimal range.
            return (decimal)value;
        }

        public static float ToFloat(this double value)
        {
            return (float) value;
        }
    }
}
