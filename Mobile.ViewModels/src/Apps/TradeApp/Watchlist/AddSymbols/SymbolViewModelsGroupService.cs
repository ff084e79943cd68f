/*
 * Turns a flat set of symbols into collapsible groups, creating one row per symbol through the
 * supplied factory. The result is fully built before it is returned, so each call creates fresh
 * rows, and the caller owns the groups and must dispose them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Mobile.Domain.Repositories.Collections;
using Mobile.Domain.Symbols;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Instrumentation.Collections;

namespace Mobile.ViewModels.Apps.TradeApp.Watchlist.AddSymbols
{
    /// <summary>
    /// Groups symbols by asset class, groups and symbols in ordinal name order; every group starts
    /// collapsed.
    /// </summary>
    public class SymbolViewModelsGroupService : ISymbolViewModelsGroupService
    {
        private readonly IMobileRelayCommandFactory _mobileRelayCommandFactory;

        public SymbolViewModelsGroupService(IMobileRelayCommandFactory mobileRelayCommandFactory)
        {
            _mobileRelayCommandFactory = mobileRelayCommandFactory;
        }

        public IList<IExpandableGroup<object>> Group(IRepositoryItems<ILightSymbol> symbols, Func<ILightSymbol, IDisposable> symbolViewModelFactory)
        {
            return symbols
                .GroupBy(symbol => symbol.AssetClassName ?? string.Empty)
                .OrderBy(group => group.Key, StringComparer.Ordinal)
                .Select(group => (IExpandableGroup<object>)new ExpandableSymbolsViewModelGroup(group.Key,
                    group.OrderBy(symbol => symbol.Name, StringComparer.Ordinal).Select(symbolViewModelFactory).ToList(),
                    _mobileRelayCommandFactory))
                .ToList();
        }
    }
}
