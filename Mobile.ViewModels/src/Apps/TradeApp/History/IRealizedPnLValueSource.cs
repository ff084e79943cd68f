/*
 * Decimal value source per dependency for realized PnL; must be disposed.
 */
using System;
using Mobile.Domain.ValueSources;

namespace Mobile.ViewModels.Apps.TradeApp.History
{
    public interface IRealizedPnLValueSource : IValueSourcePerDependency<decimal>, IDisposable
    {
    }
}
