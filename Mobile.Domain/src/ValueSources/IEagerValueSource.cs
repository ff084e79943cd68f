using System;

namespace Mobile.Domain.ValueSources
{
    /// <summary>
    /// A value source that keeps its value up to date as soon as it is created, not on first read.
    /// </summary>
    public interface IEagerValueSource<out T> : IValueSource<T>, IDisposable
    {
    }
}
