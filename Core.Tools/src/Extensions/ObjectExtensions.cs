using System;

namespace Core.Tools.Extensions
{
    public static class ObjectExtensions
    {
        public static string ToStringOrNullValue(this object value, string nullValue = "null")
        {
            return value?.ToString() ?? nullValue;
        }

        public static void DisposeIfDisposable(this object value)
        {
            (value as IDisposable)?.Dispose();
        }

        /// <summary>
        /// Returns the value; a null value throws InvalidOperationException naming it.
        /// </summary>
        public static T NotNull<T>(this T value, string name = null) where T : class
        {
            if (value == null)
            {
                throw new InvalidOperationException($"{name ?? typeof(T).Name} is null");
            }

            return value;
        }

        /// <summary>
        /// Applies the selector to a value that is not null; null stays null.
        /// </summary>
        public static TResult With<T, TResult>(this T value, Func<T, TResult> selector) where T : class
        {
            return value == null ? default(TResult) : selector(value);
        }

        public static T NotNull<T>(this T? value, string name = null) where T : struct
        {
            if (!value.HasValue)
            {
                throw new InvalidOperationException($"{name ?? typeof(T).Name} is null");
            }

            return value.Value;
        }
    
        /// <summary>
        /// Takes a property's value only so that its getter runs (and can throw); the value is not used.
        /// </summary>
        public static void ForcePropertyGetter<T>(this T value)
        {
        }
}
}
