/*
 * Common watchlist row contract. It exposes symbol name, state, sort order, spread, optional high
 * and low quotes, the wrapped watchlist symbol and a command that describes the state. It also
 * gives the price deviation in pips and in percent, each as a nullable decimal and as a deviation
 * object.
 */
using Mobile.Domain.Symbols;
using Mobile.Domain.Symbols.Quotes;
using Mobile.Domain.Watchlist;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Symbols.Info;
using Core.Binding.Core;
using System;

namespace Mobile.ViewModels.Apps.TradeApp.Watchlist
{
    public interface IWatchlistSymbolViewModelBase : IViewModel, IDisposable
    {
        string SymbolName { get; }
        SymbolState SymbolState { get; }
        int SortOrder { get; }
        decimal Spread { get; }
        Quote? High { get; }
        Quote? Low { get; }
        IWatchlistSymbolWrapper SymbolWrapper { get; }

        IMobileCommand DescribeSymbolStateCommand { get; }
        Nullable<decimal> PriceDeviationInPips { get; }
        Nullable<decimal> PriceDeviationInPercentage { get; }
        ISymbolPriceDeviation SymbolPriceDeviationInPips { get; }
        ISymbolPriceDeviation SymbolPriceDeviationInPercentage { get; }
    }
}
