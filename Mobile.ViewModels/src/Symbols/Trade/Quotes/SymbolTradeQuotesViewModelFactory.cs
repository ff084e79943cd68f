/*
 * Chooses which quotes view model a symbol's trade screen gets, based on the build configuration.
 * When IsElronexBroker is set, it builds the VWAP variant, whose ask, bid and spread come from
 * value sources created from both the symbol and the size contexts. Otherwise it builds the plain
 * variant, which reads quotes directly from the symbol and does not use sizeContext. The injected
 * factories and trend calculator are only passed through to the VWAP variant.
 */
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Context;
using Mobile.Domain.Symbols.Trend;
using Mobile.ViewModels.Symbols.Vwap.ValueSources;
using Core.Container.Attributes;

namespace Mobile.ViewModels.Symbols.Trade.Quotes
{
    [Export(InstanceKind.Singleton, typeof(ISymbolTradeQuotesViewModelFactory))]
    public sealed class SymbolTradeQuotesViewModelFactory : ISymbolTradeQuotesViewModelFactory
    {
        private readonly IBuildConfiguration _buildConfiguration;
        private readonly ISpreadFromVwapQuoteValueSourceFactory _spreadValueSourceFactory;
        private readonly ITrendDirectionCalculator _trendDirectionCalculator;
        private readonly Vwap.ValueSources.ContextWrappers.IVwapQuoteValueSourceFactory _vwapQuoteValueSourceFactory;

        public SymbolTradeQuotesViewModelFactory(
            IBuildConfiguration buildConfiguration,
            Vwap.ValueSources.ContextWrappers.IVwapQuoteValueSourceFactory vwapQuoteValueSourceFactory,
            ITrendDirectionCalculator trendDirectionCalculator,
            ISpreadFromVwapQuoteValueSourceFactory spreadValueSourceFactory)
        {
            _buildConfiguration = buildConfiguration;
            _vwapQuoteValueSourceFactory = vwapQuoteValueSourceFactory;
            _trendDirectionCalculator = trendDirectionCalculator;
            _spreadValueSourceFactory = spreadValueSourceFactory;
        }

        public ISymbolTradeQuotesViewModel Create(
            ISymbolContext symbolContext,
            ISizeContext sizeContext)
        {
            // Checked on every Create call, so each view model follows the configuration value at
            // the moment it is built.
            if (_buildConfiguration.IsElronexBroker)
            {
                return new SymbolTradeVwapQuotesViewModel(
                    symbolContext,
                    sizeContext,
                    _vwapQuoteValueSourceFactory,
                    _trendDirectionCalculator,
                    _spreadValueSourceFactory);
            }
            
            return new SymbolTradeQuotesViewModel(symbolContext);
        }
    }
}
