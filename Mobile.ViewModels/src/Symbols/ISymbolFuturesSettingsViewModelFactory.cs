/*
 * Builds the two futures settings value view models for a symbol: one for the expiration date-time
 * and one for the last trade date-time.
 */
using Mobile.Domain.Symbols;

namespace Mobile.ViewModels.Symbols
{
    public interface ISymbolFuturesSettingsViewModelFactory
    {
        ISymbolFuturesSettingsValueViewModel CreateExpirationDateTimeInMinutesViewModel(ISymbol symbol);
        ISymbolFuturesSettingsValueViewModel CreateLastTradeDateTimeInMinutesViewModel(ISymbol symbol);
    }
}
