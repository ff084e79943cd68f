/*
 * Shows one "position closed" blotter entry. The constructor formats every fixed text from the
 * event info. It then starts a single async operation that formats stop loss and take profit for
 * the symbol and sets them later through SetProperty, so bindings update once the formatter
 * completes. The action button depends on whether the currently logged-in trading account matches
 * the account that closed the position. On a match it opens the deal's details; otherwise it tries
 * to log in to that account. Dispose releases the command and the async operation before the base.
 */
using Core.Container.Attributes;
using Core.Tools;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Mobile.Domain.Account;
using Mobile.Domain.Analytic;
using Mobile.Domain.Analytic.Events;
using Mobile.Domain.Async;
using Mobile.Domain.Blotter;
using Mobile.Domain.Blotter.Events.Trade;
using Mobile.Domain.Deals;
using Mobile.Domain.Extensions;
using Mobile.Domain.Promises;
using Mobile.Domain.Traders;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.Blotter.Analytic.Events;
using Mobile.ViewModels.Apps.Blotter.ValueSources;
using Mobile.ViewModels.Apps.TradeApp.History.DealDetails;
using Mobile.ViewModels.Commands.Navigation;
using Mobile.ViewModels.Instrumentation.Formatting;
using Mobile.ViewModels.Localization;
using Mobile.ViewModels.Services.Navigation;
using System;
using System.Threading.Tasks;
using Mobile.Domain.CId.Account;
using Mobile.Domain.Connection;

namespace Mobile.ViewModels.Apps.Blotter.Items.Trade
{
    [Export(InstanceKind.MultiInstance, typeof(IPositionClosedItemViewModel))]
    public class PositionClosedItemViewModel : BlotterItemViewModelBase, IPositionClosedItemViewModel
    {
        private readonly IBlotterSymbolValueFormatterService _blotterSymbolValueFormatterService;
        private readonly IConnectionManager _connectionManager;
        private readonly IPositionClosedEventInfo _eventInfo;
        private readonly INavigationService _navigationService;
        private readonly ISingularAsyncOperation _singularAsyncOperation;
        private readonly ITradingAccountInfoRepository _tradingAccountInfoRepository;
        private string _stopLoss;
        private string _takeProfit;

        public PositionClosedItemViewModel(IPositionClosedBlotterItem blotterItem,
            IBlotterTimeValueSourceFactory blotterTimeValueSourceFactory,
            IMoneyFormatter moneyFormatter,
            IBlotterSizeFormatter blotterSizeFormatter,
            INavigationService navigationService,
            INavigationCommandFactory navigationCommandFactory,
            ITradingAccountInfoRepository tradingAccountInfoRepository,
            IConnectionManager connectionManager,
            IAnalyticService analyticService,
            IBlotterSymbolValueFormatterService blotterSymbolValueFormatterService,
            ITradeSideLocalizationService tradeSideLocalizationService,
            ISingularAsyncOperationFactory singularAsyncOperationFactory) :
            base(blotterItem, blotterTimeValueSourceFactory, analyticService)
        {
            _navigationService = navigationService;
            _tradingAccountInfoRepository = tradingAccountInfoRepository;
            _connectionManager = connectionManager;
            _blotterSymbolValueFormatterService = blotterSymbolValueFormatterService;
            _eventInfo = blotterItem.EventInfo;
            var quantityValueText = blotterSizeFormatter.FormatAsQuantityString(_eventInfo.Size);
            SymbolName = _eventInfo.SymbolName;
            DirectionText = tradeSideLocalizationService.ToLocalizedString(_eventInfo.TradeSide);
            PositionId = _eventInfo.PositionId;
            QuantityValueText = quantityValueText;
            // The operation is only created here. It is started at the very end of the
            // constructor, after all the state it reads has been assigned.
            _singularAsyncOperation =
                singularAsyncOperationFactory.Create(nameof(PositionClosedItemViewModel), FormatStopLossAndTakeProfit);

            var traderAccount = _eventInfo.TraderAccount;
            EnvironmentType = traderAccount.GetEnvironmentTypeOrDefault();
            AccountText = traderAccount.GetAccountText();
            TradeSide = _eventInfo.TradeSide;
            Title = string.Format(MobileStrings._0_PositionClosed, SymbolName);
            MainMessageText = GetMainMessageText();
            // The label is chosen once from the account logged in at construction time. OnAction
            // checks CanOpenDeal again when tapped, so it follows the account that is current at
            // that moment.
            ActionText = CanOpenDeal ? MobileStrings.OpenDeal : MobileStrings.SwitchToThisAccount;
            ActionCommand = navigationCommandFactory.Create(OnAction);

            NetProfit = _eventInfo.NetProfit;
            
            // Currency and digits go through null-conditionals, so a missing trader account passes
            // nulls to the formatter instead of throwing here.
            NetProfitWithDepositCurrency = moneyFormatter.FormatWithOptionalPrecisionAndPrefixAsSign(
                _eventInfo.NetProfit,
                _eventInfo.TraderAccount?.DepositCurrency,
                _eventInfo.TraderAccount?.DepositCurrencyDigits);
            
            _singularAsyncOperation.Start();
        }

        private bool CanOpenDeal
        {
            get
            {
                // Reads the live repository on every access. It compares the current login with
                // the event's trader login, and when the event has no account the right side is
                // null.
                return _tradingAccountInfoRepository.TradingAccountInfo.Login == _eventInfo.TraderAccount?.TraderLogin;
            }
        }

        private TradeSide TradeSide { get; }

        public string Title { get; }

        public string MainMessageText { get; }

        public decimal NetProfit { get; }

        public string NetProfitWithDepositCurrency { get;}

        public string ActionText { get; }

        public INavigationCommand ActionCommand { get; }

        public EnvironmentType EnvironmentType { get; }

        public string DirectionText { get; }

        public string AccountText { get; }

        public string SymbolName { get; }

        public string QuantityValueText { get; }

        public string TakeProfit
        {
            get { return _takeProfit; }
            private set { SetProperty(ref _takeProfit, value); }
        }

        public string StopLoss
        {
            get { return _stopLoss; }
            private set { SetProperty(ref _stopLoss, value); }
        }

        public long PositionId { get; }

        /// <summary>
        /// Formats take profit first and stop loss second, one after the other, with the
        /// operation's token. Each assignment raises a change notification through SetProperty.
        /// </summary>
        private async Task FormatStopLossAndTakeProfit(IPublicCancellationToken cancellationToken)
        {
            TakeProfit =
                await _blotterSymbolValueFormatterService.Format(SymbolName, _eventInfo.TakeProfit, cancellationToken)
                    .HandleCancellation();
            StopLoss =
                await _blotterSymbolValueFormatterService.Format(SymbolName, _eventInfo.StopLoss, cancellationToken)
                    .HandleCancellation();
        }

        private void OnAction()
        {
            // Same account: the tap is tracked in analytics before the deal details screen is
            // pushed with the event's deal id.
            if (CanOpenDeal)
            {
                AnalyticService.Track(new OpenDealTapAnalyticEvent(ItemId, AnalyticItemType));
                _navigationService.Push(typeof (DealDetailsViewModel),
                    new DealDetailsViewModelParameters {DealId = _eventInfo.DealId});
                return;
            }

            var traderAccount = _eventInfo.TraderAccount;

            // Different or missing account: with no account nothing happens. Otherwise a login to
            // the stored account is started, and the switch is tracked only when that login
            // succeeds.
            if (traderAccount != null)
            {
                _connectionManager.LoginToServerWithExistingAccount(traderAccount)
                    .OnSuccess(_ => AnalyticService.Track(new MobileAccountSwitchedAnalyticEvent(traderAccount.TraderId,
                        traderAccount.Environment,
                        ItemId,
                        AnalyticItemType)));
            }
        }

        /// <summary>
        /// Picks a message template from the close type and fills it in the order side, quantity,
        /// symbol, execution price. For example, a Closed event uses the successfully-closed
        /// template with those four values.
        /// </summary>
        private string GetMainMessageText()
        {
            switch (_eventInfo.PositionClosedType)
            {
                case PositionClosedType.Closed:
                {
                    return string.Format(
                        MobileStrings.YouHaveSuccessfullyClosedYour_0_PositionFor_1_Of_2_AtVwap_3,
                        TradeSide,
                        QuantityValueText,
                        SymbolName,
                        _eventInfo.ExecutionPrice);
                }
                case PositionClosedType.ClosedBySmartStopOut:
                {
                    return string.Format(MobileStrings.Your_0_PositionFor_1_Of_2_HasBeenClosedBySmartStopOutAtVwap_3,
                        TradeSide,
                        QuantityValueText,
                        SymbolName,
                        _eventInfo.ExecutionPrice);
                }
                // A close by stop loss or take profit also needs the deal type, because each of
                // the two has its own template.
                case PositionClosedType.ClosedBySLTP:
                {
                    switch (_eventInfo.DealType)
                    {
                        case DealType.StopLoss:
                            return string.Format(
                                MobileStrings.TheStopLossOfYour_0_PositionFor_1_Of_2_WasTriggeredOrderFilledAtVwap_3,
                                TradeSide,
                                QuantityValueText,
                                SymbolName,
                                _eventInfo.ExecutionPrice);
                        case DealType.TakeProfit:
                            return string.Format(
                                MobileStrings.TheTakeProfitOfYour_0_PositionFor_1_Of_2_WasTriggeredOrderFilledAtVwap_3,
                                TradeSide,
                                QuantityValueText,
                                SymbolName,
                                _eventInfo.ExecutionPrice);    
                    }
                }
                    // A ClosedBySLTP event whose deal type is neither StopLoss nor TakeProfit
                    // reaches this break and falls through to the exception below.
                    break;                
            }

            // Any close type without a template ends here, so constructing this view model throws
            // for such an event.
            throw new ArgumentOutOfRangeException(nameof(_eventInfo.PositionClosedType), _eventInfo.PositionClosedType,
                null);
        }

        public override void Dispose()
        {
            ActionCommand.Dispose();
            _singularAsyncOperation.Dispose();
            base.Dispose();
        }
    }
}
