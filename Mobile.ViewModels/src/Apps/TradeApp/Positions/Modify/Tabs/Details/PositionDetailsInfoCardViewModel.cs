/*
 * Turns one position into the strings of its info card: symbol name and id are copied once, and
 * side, quantity, open and last-update times, entry price and status are calculated fields. Three
 * events drive refreshes, each reaching only what it affects: a position update refreshes all six
 * fields, a change in deposit asset readiness refreshes quantity, and a time offset change
 * refreshes the two date fields. The constructor creates every field before subscribing and then
 * refreshes all of them once, and Dispose removes all three handlers.
 */
using Mobile.Domain.Account;
using Mobile.Domain.Assets.DepositAsset;
using Mobile.Domain.Extensions;
using Mobile.Domain.Time;
using Mobile.Domain.Trading.Positions;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Instrumentation.Formatting;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Localization;

namespace Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs.Details
{
    public sealed class PositionDetailsInfoCardViewModel : ViewModel, IPositionDetailsInfoCardViewModel
    {
        private const string Dash = "—";
        private readonly IDepositAssetProvider _depositAssetProvider;
        private readonly ICalculatedField<string> _entryPriceField;
        private readonly ICalculatedField<string> _lastUpdateDateTimeField;
        private readonly ICalculatedField<string> _openDateTimeField;
        private readonly IPosition _position;
        private readonly ICalculatedField<string> _quantityField;
        private readonly ICalculatedField<string> _statusField;
        private readonly IUserTimeService _timeService;
        private readonly ICalculatedField<string> _tradeSideField;
        private readonly ITradingAccountInfoRepository _tradingAccountInfoRepository;

        public PositionDetailsInfoCardViewModel(IPosition position,
                                                IUserTimeService timeService,
                                                ITradingAccountInfoRepository tradingAccountInfoRepository,
                                                IDepositAssetProvider depositAssetProvider,
                                                IPositionStatusLocalizationMapper positionStatusLocalizationMapper,
                                                ITradeSideLocalizationService tradeSideLocalizationService,
                                                IBrokerSpecificStringsProvider brokerSpecificStringsProvider)
        {
            _position = position;
            _timeService = timeService;
            _tradingAccountInfoRepository = tradingAccountInfoRepository;
            _depositAssetProvider = depositAssetProvider;

            // Read only here, so a later change to the symbol name or id is not reflected on the
            // card.
            SymbolName = position.Symbol.Name;
            PositionIdString = position.Id.ToString();
            _tradeSideField = this.CreateCalculatedField(nameof(TradeSide), () => tradeSideLocalizationService.ToLocalizedString(_position.TradeSide));
            // Times come from the position in UTC and are shifted to the user's zone before
            // formatting as 24-hour time followed by day.month.year; the shift depends on the time
            // service's offset, which is why InvalidateDateTimes refreshes these two fields.
            _openDateTimeField = this.CreateCalculatedField(nameof(OpenDateTime), () => string.Format("{0:HH:mm dd.MM.yyyy}", _timeService.UtcToUserTime(_position.OpenTime)));
            _lastUpdateDateTimeField = this.CreateCalculatedField(nameof(LastUpdateDateTime), () => string.Format("{0:HH:mm dd.MM.yyyy}", _timeService.UtcToUserTime(_position.UtcLastUpdateTime)));
            // The entry price is converted with the symbol's DigitsInfo through ToQuote before
            // ToString.
            _entryPriceField = this.CreateCalculatedField(nameof(EntryPrice), () => _position.EntryPrice.ToQuote(_position.Symbol.DigitsInfo).ToString());
            _quantityField = this.CreateCalculatedField(nameof(Quantity), CalculateQuantityDetails, Dash);
            _statusField = this.CreateCalculatedField(nameof(Status), () => positionStatusLocalizationMapper.ToString(_position.Status));

            // Subscriptions follow field creation because every handler refreshes those fields.
            _position.Updated += OnPositionUpdated;
            _depositAssetProvider.IsReadyChanged += OnDepositAssetProviderIsReadyChanged;
            timeService.TimeOffsetChanged += InvalidateDateTimes;

            SymbolTitle = brokerSpecificStringsProvider.Symbol;
            QuantityTitle = brokerSpecificStringsProvider.CurrentQuantity;

            // Refreshes every field once so the card does not wait for the first event to show
            // values.
            UpdateProperties();
        }

        public string QuantityTitle { get; }

        public string SymbolTitle { get; }

        public string SymbolName { get; }

        public string PositionIdString { get; }

        public string TradeSide => _tradeSideField.Value;

        public string Quantity => _quantityField.Value;

        public string OpenDateTime => _openDateTimeField.Value;

        public string LastUpdateDateTime => _lastUpdateDateTimeField.Value;

        public string EntryPrice => _entryPriceField.Value;

        public string Status => _statusField.Value;

        /// <summary>
        /// The stake text needs the deposit asset's display name, which is used only once the
        /// provider is ready, so a readiness change must re-run CalculateQuantityDetails.
        /// </summary>
        private void OnDepositAssetProviderIsReadyChanged()
        {
            _quantityField.Refresh();
        }

        private void InvalidateDateTimes()
        {
            _openDateTimeField.Refresh();
            _lastUpdateDateTimeField.Refresh();
        }

        private void OnPositionUpdated(IPosition model)
        {
            UpdateProperties();
        }

        /// <summary>
        /// Stake-based positions show the stake and deposit asset name, or Dash until the deposit
        /// asset provider is ready; other positions show the quantity with its postfix. Fake spread
        /// betting accounts stop there, while the rest append volume and units: a Volume of 150000
        /// with units U gives rounded + " (150,000.00 U)" under a culture with comma grouping.
        /// </summary>
        private string CalculateQuantityDetails()
        {
            if (_position.Stake.HasValue)
            {
                return _depositAssetProvider.IsReady ? $"{_position.Stake} {_depositAssetProvider.DepositAsset.DisplayName}" : Dash;
            }

            // The same IsFakeSpreadBetting flag shapes this string and then decides below whether
            // the volume detail is appended.
            var rounded = _position.Quantity.QuantityToStringWithPostfix(_tradingAccountInfoRepository.TradingAccountInfo.IsFakeSpreadBetting);
            if (_tradingAccountInfoRepository.TradingAccountInfo.IsFakeSpreadBetting)
            {
                return rounded;
            }

            //Note: Provide more details only for non-SB accounts. 
            //      For SB accounts quantity is a notional value anyway.
            var volume = $"{_position.Volume:n2}";
            var volumeMeasurementUnits = _position.Symbol.MeasurementUnits;
            return rounded + " (" + volume + " " + volumeMeasurementUnits + ")";
        }

        /// <summary>
        /// Refreshes all six calculated fields; SymbolName and PositionIdString are not among them.
        /// </summary>
        private void UpdateProperties()
        {
            _tradeSideField.Refresh();
            _quantityField.Refresh();
            _entryPriceField.Refresh();
            _lastUpdateDateTimeField.Refresh();
            _openDateTimeField.Refresh();
            _statusField.Refresh();
        }

        public void Dispose()
        {
            _position.Updated -= OnPositionUpdated;
            _timeService.TimeOffsetChanged -= InvalidateDateTimes;
            _depositAssetProvider.IsReadyChanged -= OnDepositAssetProviderIsReadyChanged;
        }
    }
}
