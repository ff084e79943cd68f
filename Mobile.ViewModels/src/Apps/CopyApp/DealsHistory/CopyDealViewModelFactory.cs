/*
 * A container-exported factory that builds a CopyDealViewModel for each historical deal. It keeps
 * the time, navigation and size-format factories it receives at construction and passes them
 * unchanged to every view model. Callers therefore supply only the deal and the strategy
 * provider's deposit currency info.
 */
using Core.Container.Attributes;
using Mobile.Domain.Copy.StrategyProviders.History;
using Mobile.Domain.Symbols;
using Mobile.ViewModels.Commands.Navigation;
using Mobile.ViewModels.ValueSources;

namespace Mobile.ViewModels.Apps.CopyApp.DealsHistory
{
    /// <summary>
    /// Registered under the interface, so consumers resolve ICopyDealViewModelFactory rather than
    /// this concrete class.
    /// </summary>
    [Export(typeof(ICopyDealViewModelFactory))]
    public class CopyDealViewModelFactory : ICopyDealViewModelFactory
    {
        private readonly ICopyFormattedSizeValueSourceViewModelFactory _copyFormattedSizeValueSourceViewModelFactory;
        private readonly INavigationCommandFactory _navigationCommandFactory;
        private readonly IUserOffsetTimeValueSourceFactory _userOffsetTimeValueSourceFactory;

        public CopyDealViewModelFactory(IUserOffsetTimeValueSourceFactory userOffsetTimeValueSourceFactory,
            INavigationCommandFactory navigationCommandFactory,
            ICopyFormattedSizeValueSourceViewModelFactory copyFormattedSizeValueSourceViewModelFactory)
        {
            _userOffsetTimeValueSourceFactory = userOffsetTimeValueSourceFactory;
            _navigationCommandFactory = navigationCommandFactory;
            _copyFormattedSizeValueSourceViewModelFactory = copyFormattedSizeValueSourceViewModelFactory;
        }

        /// <summary>
        /// Each call returns a new view model, and disposing it releases its two time value
        /// sources.
        /// </summary>
        public ICopyDealViewModel Create(ICopyDeal historicalTrade, IAssetInfo providerCurrencyInfo)
        {
            return new CopyDealViewModel(historicalTrade,
                providerCurrencyInfo,
                _userOffsetTimeValueSourceFactory,
                _copyFormattedSizeValueSourceViewModelFactory,
                _navigationCommandFactory);
        }
    }
}
