/*
 * Creates the position action part of blotter items. It pairs the per-item arguments (the blotter
 * item, position id and trader account) with six services injected once into this factory. Each
 * call returns a new PositionActionViewModel, and the caller owns it and must dispose it, as
 * PositionModifiedItemViewModel does.
 */
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.Analytic;
using Mobile.Domain.Blotter.Events;
using Mobile.Domain.CId.Account;
using Mobile.Domain.Connection;
using Mobile.Domain.Trading.Positions;
using Mobile.ViewModels.Commands.Navigation;
using Mobile.ViewModels.Services.Navigation;
 using Mobile.Domain.Account;
 
 namespace Mobile.ViewModels.Apps.Blotter.Items.Trade
{
    /// <summary>
    /// Transient registration: each resolve of the interface yields a new factory, although the
    /// factory itself keeps no per-call state.
    /// </summary>
    [Export(InstanceKind.Transient, As = typeof(IPositionActionViewModelFactory))]
    public class PositionActionViewModelFactory: IPositionActionViewModelFactory
    {
        private readonly IAnalyticService _analyticService;
        private readonly IConnectionManager _connectionManager;
        private readonly INavigationCommandFactory _navigationCommandFactory;
        private readonly INavigationService _navigationService;
        private readonly IPositionRepository _positionRepository;
        private readonly ITradingAccountInfoRepository _tradingAccountInfoRepository;


        public PositionActionViewModelFactory(INavigationService navigationService,
            INavigationCommandFactory navigationCommandFactory,
            IPositionRepository positionRepository,
            ITradingAccountInfoRepository tradingAccountInfoRepository,
            IConnectionManager connectionManager,
            IAnalyticService analyticService)
        {
            _navigationService = navigationService;
            _navigationCommandFactory = navigationCommandFactory;
            _positionRepository = positionRepository;
            _tradingAccountInfoRepository = tradingAccountInfoRepository;
            _connectionManager = connectionManager;
            _analyticService = analyticService;
        }

        /// <summary>
        /// The three per-item values come first, and the stored services follow in the order the
        /// PositionActionViewModel constructor expects. Nothing is cached, so two calls with the
        /// same position id produce two independent instances.
        /// </summary>
        public IPositionActionViewModel Create(IBlotterItem blotterItem, long blotterPositionId, ICIdTraderAccount blotterTraderAccount)
        {
            return new PositionActionViewModel(blotterItem,
                blotterPositionId,
                blotterTraderAccount,
                _navigationService,
                _navigationCommandFactory,
                _positionRepository,
                _tradingAccountInfoRepository,
                _connectionManager,
                _analyticService);
        }
    }
}
