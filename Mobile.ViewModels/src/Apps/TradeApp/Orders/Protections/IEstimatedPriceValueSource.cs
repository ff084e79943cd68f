/*
 * Disposable value source of an optional decimal; it adds no members.
 */
using System;
using Mobile.Domain.ValueSources;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.Protections
{
    public interface IEstimatedPriceValueSource : IValueSource<decimal?>, IDisposable
    {
    }
}
