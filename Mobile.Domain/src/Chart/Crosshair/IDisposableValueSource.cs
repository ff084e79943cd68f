/*
 * Combines a value source with IDisposable so its owner can release it.
 */
using System;
using Mobile.Domain.ValueSources;

namespace Mobile.Domain.Chart.Crosshair
{
    public interface IDisposableValueSource<T> : IValueSource<T>, IDisposable
    {
    }
}
