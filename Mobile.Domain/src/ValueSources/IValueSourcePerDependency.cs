/*
 * Joins IValueSource with IDisposable so whoever holds one can release it.
 */
using System;

namespace Mobile.Domain.ValueSources
{
    public interface IValueSourcePerDependency<out T> : IValueSource<T>, IDisposable
    {
    }
}
