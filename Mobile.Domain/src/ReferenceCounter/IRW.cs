using System;

namespace Mobile.Domain.ReferenceCounter
{
    /// <summary>
    /// A counted reference to a shared value; disposing it releases the reference.
    /// </summary>
    public interface IRW<out T> : IDisposable
    {
        T Value { get; }
    }
}
