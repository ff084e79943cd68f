/*
 * Groups repository symbols into expandable groups, with a caller-supplied delegate that turns
 * each symbol into a disposable item.
 */
using Mobile.Domain.Repositories.Collections;
using Mobile.Domain.Symbols;
using Mobile.ViewModels.Instrumentation.Collections;
using System;
using System.Collections.Generic;

namespace Mobile.ViewModels.Apps.TradeApp.Watchlist.AddSymbols
{
    public interface ISymbolViewModelsGroupService
    {
        IList<IExpandableGroup<object>> Group(IRepositoryItems<ILightSymbol> symbols, Func<ILightSymbol, IDisposable> symbolViewModelFactory);
    }
}
