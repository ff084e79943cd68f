/*
 * Read-only view of the symbol in a context: nullable bid, ask, high and low quotes, its status,
 * trend directions for ask and bid, and its name and description. The view is disposable.
 */
using Core.Binding.Core;
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.Context;
using Mobile.Domain.Symbols;
using Mobile.Domain.Symbols.Quotes;
using Mobile.Domain.Symbols.SymbolStatus;
using Mobile.Domain.Symbols.Trend;
using Mobile.Domain.Watchlist;
using Mobile.ViewModels.Apps.TradeApp.Watchlist;
using Mobile.ViewModels.Apps.TradeApp.Watchlist.SymbolInWatchlists;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Symbols.DailyChange;
using Mobile.ViewModels.Symbols.Status;
using System;
using System.ComponentModel;
using System.Linq;

namespace Mobile.ViewModels.Symbols.Info
{
    public interface ISymbolInfoContextViewModel : IDisposable
    {
        Quote? Bid { get; }
        Quote? Ask { get; }
        Quote? High { get; }
        Quote? Low { get; }
        ISymbolStatus Status { get; }
        /// <summary>
        /// Both deviation figures, in pips and in percent, are nullable; null means there is no
        /// value to show, not zero.
        /// </summary>
        decimal? PriceDeviationInPips { get; }
        decimal? PriceDeviationInPercentage { get; }
        TrendDirection AskDirection { get; }
        TrendDirection BidDirection { get; }
        string Name { get; }
        string Description { get; }
    }
}
