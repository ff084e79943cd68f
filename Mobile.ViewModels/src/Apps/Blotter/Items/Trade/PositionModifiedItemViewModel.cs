/*
 * Shows one "position modified" blotter entry. The constructor sets fixed texts and picks a
 * message from the modification type. It also creates a position action view model for the same
 * position and account, and starts formatting stop loss and take profit without waiting for the
 * result. A private cancellation token supplies the public token used by both formatter calls, and
 * Dispose cancels it along with releasing the action view model.
 */
using Core.Container.Attributes;
using Mobile.Domain.CId.Account;
using Core.Tools;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Mobile.Domain.Account;
using Mobile.Domain.Analytic;
using Mobile.Domain.Blotter;
using Mobile.Domain.Blotter.Events.Trade;
using Mobile.Domain.Extensions;
using Mobile.Domain.Traders;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.Blotter.ValueSources;
using Mobile.ViewModels.Localization;
using System;
using System.Threading.Tasks;

namespace Mobile.ViewModels.Apps.Blotter.Items.Trade
{
    [Export(InstanceKind.MultiInstance, typeof(IPositionModifiedItemViewModel))]
    public class PositionModifiedItemViewModel : BlotterItemViewModelBase, IPositionModifiedItemViewModel
    {
        private readonly IBlotterSymbolValueFormatterService _blotterSymbolValueFormatterService;
        private readonly IPositionModifiedEventInfo _eventInfo;
        /// <summary>
        /// Owned by this view model. Its public token goes to the formatter, and cancelling it in
        /// Dispose is the only cancellation path for the pending formatting.
        /// </summary>
        private readonly IPrivateCancellationToken _privateCancellationToken;
        private string _stopLoss;
        private string _takeProfit;

        public PositionModifiedItemViewModel(IPositionModifiedBlotterItem item,
            IBlotterTimeValueSourceFactory blotterTimeValueSourceFactory,
            IBlotterSizeFormatter blotterSizeFormatter,
            IAnalyticService analyticService,
            IPositionActionViewModelFactory positionActionViewModelFactory,
            IBlotterSymbolValueFormatterService blotterSymbolValueFormatterService,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory,
            ITradeSideLocalizationService tradeSideLocalizationService) :
            base(item, blotterTimeValueSourceFactory, analyticService)
        {
            _blotterSymbolValueFormatterService = blotterSymbolValueFormatterService;
            _eventInfo = item.EventInfo;
            SymbolName = _eventInfo.SymbolName;
            DirectionText = tradeSideLocalizationService.ToLocalizedString(_eventInfo.TradeSide);
            PositionId = _eventInfo.PositionId;
            QuantityValueText = blotterSizeFormatter.FormatAsQuantityString(_eventInfo.Size);
            // TraderAccount is used without a null check here, unlike the closed-position item.
            EnvironmentType = _eventInfo.TraderAccount.GetEnvironmentTypeOrDefault();
            AccountText = _eventInfo.TraderAccount.GetAccountText();
            TradeSide = _eventInfo.TradeSide;
            _privateCancellationToken = privateCancellationTokenFactory.Create();
            // SymbolName, TradeSide and QuantityValueText have to be assigned above this point
            // because GetMainMessageText reads all three.
            Title = string.Format(MobileStrings._0_PositionModified, SymbolName);
            MainMessageText = GetMainMessageText();
            PositionActionViewModel = positionActionViewModelFactory.Create(item,
                _eventInfo.PositionId,
                _eventInfo.TraderAccount);            
            // Called without await, so the constructor returns once the first formatter call is
            // pending. TakeProfit and StopLoss are filled in later, each raising a change
            // notification.
            FormatStopLossAndTakeProfit();
        }

        private TradeSide TradeSide { get; }

        public string Title { get; }

        public string MainMessageText { get; }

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

        public IPositionActionViewModel PositionActionViewModel { get; }

        /// <summary>
        /// Increased and Decreased fill side, symbol and the new quantity. Reversed and
        /// ModifiedBySmartStopOut use side, quantity, symbol ordering instead.
        /// </summary>
        private string GetMainMessageText()
        {
            switch (_eventInfo.PositionModifiedType)
            {
                case PositionModifiedType.Increased:
                {
                    return string.Format(MobileStrings.TheSizeOfYour_0_PositionOf_1_WasIncreasedTo_2,
                        TradeSide,
                        SymbolName,
                        QuantityValueText);
                }
                case PositionModifiedType.Decreased:
                {
                    return string.Format(MobileStrings.TheSizeOfYour_0_PositionOf_1_WasDecreasedTo_2,
                        TradeSide,
                        SymbolName,
                        QuantityValueText);
                }
                case PositionModifiedType.Reversed:
                {
                    // Reversed puts the inverted side in the first placeholder and the current
                    // TradeSide in the last, so the message shows the side before and after the
                    // change.
                    return string.Format(MobileStrings.TradeSideOfYour_0_PositionFor_1_Of_2_WasChangedTo_3,
                        TradeSide.Invert(),
                        QuantityValueText,
                        SymbolName,
                        TradeSide);
                }
                case PositionModifiedType.ModifiedBySmartStopOut:
                {
                    return string.Format(MobileStrings.Your_0_PositionFor_1_Of_2_WasModifiedBySmartStopOut,
                        TradeSide,
                        QuantityValueText,
                        SymbolName);
                }
            }

            // Any modification type without a template throws here, which makes the constructor
            // throw for that event.
            throw new ArgumentOutOfRangeException(nameof(_eventInfo.PositionModifiedType), _eventInfo.PositionModifiedType,
                null);
        }

        /// <summary>
        /// Take profit is formatted before stop loss, both with the same private token.
        /// </summary>
        private async Task FormatStopLossAndTakeProfit()
        {
            TakeProfit =
                await _blotterSymbolValueFormatterService.Format(SymbolName, _eventInfo.TakeProfit,
                        _privateCancellationToken.PublicToken)
                    .HandleCancellation();
            StopLoss =
                await _blotterSymbolValueFormatterService.Format(SymbolName, _eventInfo.StopLoss,
                        _privateCancellationToken.PublicToken)
                    .HandleCancellation();
        }

        public override void Dispose()
        {
            PositionActionViewModel.Dispose();
            // Cancelling the token affects only formatting still in progress; values already
            // assigned remain.
            _privateCancellationToken.Cancel();
            base.Dispose();
        }
    }
}
