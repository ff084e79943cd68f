using System;
using System.Globalization;

namespace Core.Binding.Converters
{
    /// <summary>
    /// Typed converter. Converting back is supported where TypedConvertBack is overridden; otherwise it
    /// throws NotSupportedException. The interface is implemented explicitly so that a subclass may still
    /// use System.Convert by its short name; typed callers reach Convert through ValueConverterExtensions.
    /// </summary>
    public abstract class ValueConverter<TFrom, TTo> : IValueConverter
    {
        protected abstract TTo TypedConvert(TFrom value, object parameter);

        protected virtual TFrom TypedConvertBack(TTo value, object parameter)
        {
            throw new NotSupportedException(GetType().Name + " does not convert back");
        }

        object IValueConverter.Convert(object value, object parameter)
        {
            return TypedConvert(Cast<TFrom>(value), parameter);
        }

        object IValueConverter.ConvertBack(object value, object parameter)
        {
            return TypedConvertBack(Cast<TTo>(value), parameter);
        }

        private static T Cast<T>(object value)
        {
            if (value is T typed)
            {
                return typed;
            }

            if (value == null)
            {
                return default(T);
            }

            var type = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
            return (T)System.Convert.ChangeType(value, type, CultureInfo.CurrentCulture);
        }
    }

    public static class ValueConverterExtensions
    {
        public static object Convert(this IValueConverter converter, object value, object parameter)
        {
            return converter.Convert(value, parameter);
        }

        public static object ConvertBack(this IValueConverter converter, object value, object parameter)
        {
            return converter.ConvertBack(value, parameter);
        }
    }
}
