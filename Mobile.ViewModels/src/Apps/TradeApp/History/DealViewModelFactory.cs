/*
 * Creates a DealViewModel for each closing deal and hands it the services this factory received at
 * construction. The factory is exported as a singleton, so every deal view model it produces
 * shares those same service instances.
 */
using System.Runtime.CompilerServices;
using Core.Container.Attributes;
using Mobile.Domain.Account;
using Mobile.Domain.Deals;
using Mobile.Domain.Symbols.SymbolStatus.Factories;
using Mobile.ViewModels.Commands.Navigation;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.ValueSources;

namespace Mobile.ViewModels.Apps.TradeApp.History
{
    [Export(InstanceKind.Singleton, typeof(IDealViewModelFactory))]
    public class DealViewModelFactory : IDealViewModelFactory
    {
        private readonly IFormattedSizeValueSourceViewModelFactory _formattedSizeValueSourceViewModelFactory;
        private readonly INavigationCommandFactory _navigationCommandFactory;
        private readonly INavigationService _navigationService;
        private readonly ISymbolStatusValueSourceFactory _symbolStatusValueSourceFactory;
        private readonly ITradingAccountInfoRepository _tradingAccountInfoRepository;
        private readonly IUserDateTimeFormattedValueSourceFactory _userDateTimeFormattedValueSourceFactory;

        public DealViewModelFactory(ISymbolStatusValueSourceFactory symbolStatusValueSourceFactory, IUserOffsetTimeValueSourceFactory userOffsetTimeValueSourceFactory, IUserDateTimeFormattedValueSourceFactory userDateTimeFormattedValueSourceFactory, IFormattedSizeValueSourceViewModelFactory formattedSizeValueSourceViewModelFactory, INavigationCommandFactory navigationCommandFactory, ITradingAccountInfoRepository tradingAccountInfoRepository, INavigationService navigationService)
        {
            _symbolStatusValueSourceFactory = symbolStatusValueSourceFactory;
            _userDateTimeFormattedValueSourceFactory = userDateTimeFormattedValueSourceFactory;
            _formattedSizeValueSourceViewModelFactory = formattedSizeValueSourceViewModelFactory;
            _navigationCommandFactory = navigationCommandFactory;
            _tradingAccountInfoRepository = tradingAccountInfoRepository;
            _navigationService = navigationService;
        }
        
        /// <summary>
        /// Builds a new view model on each call and caches nothing. HistoryTabViewModelBase passes
        /// this method to the sorted collection as the projection from a deal to its view model.
        /// </summary>
        public IDealViewModel Create(IClosingLightDeal closingLightDeal)
        {
            return new DealViewModel(closingLightDeal, _symbolStatusValueSourceFactory, _userDateTimeFormattedValueSourceFactory, _formattedSizeValueSourceViewModelFactory, _navigationCommandFactory, _tradingAccountInfoRepository, _navigationService);
        }
    }
}
