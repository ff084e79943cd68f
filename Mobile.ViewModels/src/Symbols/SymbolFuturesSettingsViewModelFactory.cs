/*
 * Builds the two futures-settings value view models for a symbol, one for expiration time and one
 * for last trade time. Each receives the symbol and the user time service held by this factory
 * since construction.
 */
using Core.Container.Attributes;
using Mobile.Domain.Symbols;
using Mobile.Domain.Time;
using Mobile.ViewModels.Symbols.Info;

namespace Mobile.ViewModels.Symbols
{
    [Export(typeof(ISymbolFuturesSettingsViewModelFactory))]
    public sealed class SymbolFuturesSettingsViewModelFactory : ISymbolFuturesSettingsViewModelFactory
    {
        public SymbolFuturesSettingsViewModelFactory(IUserTimeService userTimeService)
        {
            _userTimeService = userTimeService;
        }

        #region ISymbolFuturesSettingsViewModelFactory Members
        public ISymbolFuturesSettingsValueViewModel CreateExpirationDateTimeInMinutesViewModel(ISymbol symbol)
        {
            // Each call creates a new view model, and the factory keeps no reference to it.
            return new ExpirationDateTimeInMinutesViewModel(symbol, _userTimeService);
        }

        public ISymbolFuturesSettingsValueViewModel CreateLastTradeDateTimeInMinutesViewModel(ISymbol symbol)
        {
            return new LastTradeDateTimeInMinutesViewModel(symbol, _userTimeService);
        }
        #endregion

        private readonly IUserTimeService _userTimeService;
    }
}
