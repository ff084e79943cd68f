/*
 * Disposable per-dependency string value source with no members of its own.
 */
using System;
using Mobile.Domain.ValueSources;

namespace Mobile.ViewModels.Apps.TradeApp.Orders
{
    public interface ISymbolDailyChangeHighLowDescriptionContextValueSource : IValueSourcePerDependency<string>, IDisposable
    {
    }
}
