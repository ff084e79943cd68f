using System;

namespace Mobile.Domain.ReferenceCounter
{
    /// <summary>
    /// Wraps a value that nobody shares: disposing the wrapper disposes the value when it is disposable.
    /// </summary>
    public static class SingleInstanceReferenceWrapper
    {
        public static IRW<T> Wrap<T>(T value)
        {
            return new Wrapper<T>(value);
        }

        private class Wrapper<T> : IRW<T>
        {
            public Wrapper(T value)
            {
                Value = value;
            }

            public T Value { get; }

            public void Dispose()
            {
                (Value as IDisposable)?.Dispose();
            }
        }
    }
}
