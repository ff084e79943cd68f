/*
 * Declares a source of market depth items, with events raised on update and on clear.
 */
using System;
using System.Collections.Generic;
using Mobile.Domain.Symbols.MarketDepth;

namespace Mobile.Domain.Symbols.Quotes.Vwap
{
    public interface IMarketDepthItemsSource
    {
        event Action MarketDepthUpdated;

        event Action MarketDepthCleared;

        IEnumerable<IMarketDepthItemModel> MarketDepthItems { get; }
    }
}
