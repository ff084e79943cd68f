using System;

namespace Core.Tools.Extensions
{
    public static class LazyExtensions
    {
        /// <summary>
        /// Disposes the value only if it was created; an unused Lazy creates nothing.
        /// </summary>
        public static void DisposeIfCreated<T>(this Lazy<T> lazy)
        {
            if (lazy != null && lazy.IsValueCreated && lazy.Value is IDisposable disposable)
            {
                disposable.Dispose();
            }
        }
    }
}
