/*
 * Marker interface for a regular trade view model that only requires disposal.
 */
using System;

namespace Mobile.ViewModels.Symbols.Trade.RegularTrade
{
    public interface ISymbolRegularTradeViewModel : IDisposable
    {
    }
}
