/*
 * Action button of a filled order card. The constructor decides once whether the order's account
 * is the logged-in one, and that choice fixes both the button text and what a tap does. It then
 * subscribes to position changes so visibility follows the position repository. For the logged-in
 * account a tap opens modification of the position. For another account a tap logs in with that
 * account and tracks the switch on success. Dispose removes the subscription and disposes the
 * command.
 */
using Mobile.Domain.Account;
using Mobile.Domain.Analytic;
using Mobile.Domain.Analytic.Events;
using Mobile.Domain.Blotter.Events;
using Mobile.Domain.CId.Account;
using Mobile.Domain.Connection;
using Mobile.Domain.Promises;
using Mobile.Domain.Trading.Positions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.Blotter.Analytic.Events;
using Mobile.ViewModels.Apps.TradeApp.Positions.Modify;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands.Navigation;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Apps.Blotter.Items.Trade
{
    /// <summary>
    /// Action of a position card. For the logged-in account it opens the position while it is
    /// still open; for another account it offers to switch to that account.
    /// </summary>
    public sealed class PositionActionViewModel : ViewModel, IPositionActionViewModel
    {
        private readonly IAnalyticService _analyticService;
        private readonly IBlotterItem _blotterItem;
        private readonly long _positionId;
        private readonly IPositionRepository _positionRepository;
        private readonly ICIdTraderAccount _traderAccount;
        private readonly IConnectionManager _connectionManager;
        private readonly INavigationService _navigationService;
        /// <summary>
        /// Set once in the constructor, so a later change of the logged-in account does not update
        /// it, the text or the tap behaviour.
        /// </summary>
        private readonly bool _isCurrentAccount;
        private bool _isVisible;

        public PositionActionViewModel(IBlotterItem blotterItem, long positionId, ICIdTraderAccount traderAccount,
            INavigationService navigationService, INavigationCommandFactory navigationCommandFactory,
            IPositionRepository positionRepository, ITradingAccountInfoRepository tradingAccountInfoRepository,
            IConnectionManager connectionManager, IAnalyticService analyticService)
        {
            _blotterItem = blotterItem;
            _positionId = positionId;
            _traderAccount = traderAccount;
            _navigationService = navigationService;
            _positionRepository = positionRepository;
            _connectionManager = connectionManager;
            _analyticService = analyticService;
            // A null account makes the right side null, so the check passes only if the current
            // login is null as well. A card whose account login differs from the current one gets
            // the switch text and the switch path.
            _isCurrentAccount = tradingAccountInfoRepository.TradingAccountInfo.Login == traderAccount?.TraderLogin;
            Text = _isCurrentAccount ? MobileStrings.ModifyPosition : MobileStrings.SwitchToThisAccount;
            Command = navigationCommandFactory.Create(OnAction);

            // Subscribing before the first refresh means any change after this point also
            // refreshes visibility.
            _positionRepository.Positions.Changed += RefreshIsVisible;
            RefreshIsVisible();
        }

        public bool IsVisible
        {
            get => _isVisible;
            private set => SetProperty(ref _isVisible, value);
        }

        public string Text { get; }

        public INavigationCommand Command { get; }

        private void RefreshIsVisible()
        {
            // For the logged-in account, the button is visible only while the repository still
            // holds the position, so closing the position hides it. For another account, it is
            // visible whenever the account is known.
            IsVisible = _isCurrentAccount
                ? _positionRepository.GetPositionById(_positionId) != null
                : _traderAccount != null;
        }

        private void OnAction()
        {
            if (_isCurrentAccount)
            {
                // The position is looked up again because it may have closed after the last
                // refresh. If it is missing, the tap does nothing.
                var position = _positionRepository.GetPositionById(_positionId);
                if (position == null)
                    return;

                _analyticService.Track(new ModifyPositionTapAnalyticEvent(_blotterItem.DynamicAndNotUniqueId, _blotterItem.AnalyticItemType));
                _navigationService.Push(typeof(ModifyPositionTabbedViewModel),
                    new ModifyPositionTabbedViewModelParameters {PositionId = _positionId, SymbolName = position.SymbolName});
                return;
            }

            if (_traderAccount == null)
                return;

            // The switch is tracked only on success, using the account's id and environment and
            // this card's id and analytic type. A failed login tracks nothing.
            _connectionManager.LoginToServerWithExistingAccount(_traderAccount)
                .OnSuccess(_ => _analyticService.Track(new MobileAccountSwitchedAnalyticEvent(_traderAccount.TraderId,
                    _traderAccount.Environment, _blotterItem.DynamicAndNotUniqueId, _blotterItem.AnalyticItemType)));
        }

        public void Dispose()
        {
            _positionRepository.Positions.Changed -= RefreshIsVisible;
            Command.Dispose();
        }
    }
}
