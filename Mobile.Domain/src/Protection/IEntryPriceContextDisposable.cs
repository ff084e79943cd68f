/*
 * Disposable holder of a settable EntryPrice that exposes a ValueChanged event.
 */
using System;
using Mobile.Domain.Trading;

namespace Mobile.Domain.Protection
{
    public interface IEntryPriceContextDisposable : IDisposable
    {
        event Action ValueChanged;

        EntryPrice Value { get; set; }
    }
}
