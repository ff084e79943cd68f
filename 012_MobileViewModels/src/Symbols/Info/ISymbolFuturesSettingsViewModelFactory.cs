using Mobile.Domain.Symbols;

namespace Mobile.ViewModels.Symbols.Info
{
    public interface ISymbolFuturesSettingsViewModelFactory
    {
        ISymbolFuturesSettingsValueViewModel CreateExpirationDateTimeInMinutesViewModel(ISymbol symbol);
        ISymbolFuturesSettingsValueViewModel CreateLastTradeDateTimeInMinutesViewModel(ISymbol symbol);
    }
}
