/*
 * Shows a position's unrealized PnL as formatted money strings: swap, gross and net profit with
 * titles that name the deposit asset, four commission figures, and the PnL conversion fee. Values
 * live in thread-safe or calculated fields and are recomputed by UpdateProperties whenever the
 * position is updated, recalculated or its profit changes. Deposit-asset readiness, deposit-asset
 * digits and account info trigger narrower refreshes. The constructor subscribes to six events,
 * and Dispose unsubscribes the same six. A dash stands in for closed positions, missing values and
 * a fee that cannot yet be computed.
 */
using Core.Tools.Threading.Asserts;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Assets.DepositAsset;
using Mobile.Domain.Trade;
using Mobile.Domain.Trading.Positions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Instrumentation.Formatting;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.Domain.Account;
using Mobile.Domain.Trade.Calculations;
using Mobile.Domain.ValueSources;
using Mobile.ViewModels.Localization;

namespace Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs.Details
{
    public sealed class PositionDetailsUnrealizedPnLCardViewModel : ViewModel, IPositionDetailsUnrealizedPnLCardViewModel
    {
        /// <summary>
        /// Placeholder shown before the first update, for closed positions, for null amounts, and
        /// for the fee while the deposit asset is not ready.
        /// </summary>
        private const string Dash = "—";
        private readonly IMobileThreadSafeField<string> _brokerCommissionField;
        /// <summary>
        /// Every commission is multiplied by this before formatting; with a multiplier of 2, a
        /// broker commission of 1.5 is shown as 3 at deposit precision.
        /// </summary>
        private readonly int _commissionMultiplier;
        private readonly IDepositAssetDigitsEagerValueSource _depositAssetDigitsEagerValueSource;
        private readonly IDepositAssetProvider _depositAssetProvider;
        private readonly IMobileThreadSafeField<string> _followerCommissionField;
        private readonly ICalculatedField<string> _grossProfitField;
        private readonly ICalculatedField<string> _grossProfitTitleField;
        private readonly ICalculatedField<bool> _isSwapVisibleField;
        private readonly IMoneyFormatter _moneyFormatter;
        private readonly ICalculatedField<string> _netProfitField;
        private readonly ICalculatedField<string> _netProfitTitleField;
        private readonly IMobileThreadSafeField<string> _partnerCommissionField;
        private readonly IMobileThreadSafeField<string> _pnlConversionFeeField;
        private readonly IPosition _position;
        private readonly IProfitCalculationService _profitCalculationService;
        private readonly ICalculatedField<string> _swapField;
        private readonly IMobileThreadSafeField<string> _totalCommissionsField;
        private readonly ITradingAccountInfoRepository _tradingAccountInfoRepository;

        public PositionDetailsUnrealizedPnLCardViewModel(IPosition position, int commissionMultiplier,
            IMoneyFormatter moneyFormatter, IDepositAssetDigitsEagerValueSource depositAssetDigitsEagerValueSource,
            IDepositAssetProvider depositAssetProvider, IBuildConfiguration buildConfiguration,
            ITradingAccountInfoRepository tradingAccountInfoRepository,
            IBrokerSpecificStringsProvider brokerSpecificStringsProvider,
            IProfitCalculationService profitCalculationService)
        {
            _moneyFormatter = moneyFormatter;
            _depositAssetDigitsEagerValueSource = depositAssetDigitsEagerValueSource;
            _depositAssetProvider = depositAssetProvider;
            _position = position;
            _commissionMultiplier = commissionMultiplier;
            _tradingAccountInfoRepository = tradingAccountInfoRepository;
            _profitCalculationService = profitCalculationService;
            // All mutable fields start as the dash and get real values from UpdateProperties at
            // the end of the constructor.
            _brokerCommissionField = MobileThreadSafeFields.CreateMutable<string>(this, Dash);
            _partnerCommissionField = MobileThreadSafeFields.CreateMutable<string>(this, Dash);
            _followerCommissionField = MobileThreadSafeFields.CreateMutable<string>(this, Dash);
            _totalCommissionsField = MobileThreadSafeFields.CreateMutable<string>(this, Dash);
            _pnlConversionFeeField = MobileThreadSafeFields.CreateMutable<string>(this, Dash);

            // Calculated fields start at the dash and evaluate their lambda on Refresh, which
            // UpdateProperties calls.
            _swapField = CalculatedFields.CreateCalculatedField(this, nameof(Swap), () => FormatMoney(_position.Swap),
                Dash);
            _grossProfitField = CalculatedFields.CreateCalculatedField(this, nameof(GrossProfit),
                () => FormatMoney(_position.Profits.GrossProfit), Dash);
            _netProfitField = CalculatedFields.CreateCalculatedField(this, nameof(NetProfit),
                () => FormatMoney(_position.Profits.NetProfit), Dash);
            // Fixed for the lifetime of the card, since it is read once from the build
            // configuration.
            IsCommissionsVisible = !buildConfiguration.IsElronexBroker;
            // Swap is shown unless the account is swap-free, and this is recomputed only when the
            // account info raises Updated.
            _isSwapVisibleField =
                CalculatedFields.CreateCalculatedField(this, nameof(IsSwapVisible), () =>
                    !_tradingAccountInfoRepository.TradingAccountInfo.IsSwapFree);
            // While the deposit asset is not ready, the title placeholder is filled with an empty
            // string instead of the asset name.
            _grossProfitTitleField = CalculatedFields.CreateCalculatedField(this, nameof(GrossProfitTitle), () =>
                depositAssetProvider.IsReady
                    ? string.Format(MobileStrings.GrossUnrealized_0, depositAssetProvider.DepositAsset.Name)
                    : string.Format(MobileStrings.GrossUnrealized_0, string.Empty));
            _netProfitTitleField = CalculatedFields.CreateCalculatedField(this, nameof(NetProfitTitle), () =>
                depositAssetProvider.IsReady
                    ? string.Format(MobileStrings.NetUnrealized_0, depositAssetProvider.DepositAsset.Name)
                    : string.Format(MobileStrings.NetUnrealized_0, string.Empty));
            UnrealizedSwapsTitle = brokerSpecificStringsProvider.UnrealizedSwaps;
            // Subscriptions are made only after every field exists, because the handlers refresh
            // those fields.
            _depositAssetDigitsEagerValueSource.Invalidated += OnDepositAssetDigitsChanged;
            _depositAssetProvider.IsReadyChanged += OnDepositAssetProviderIsReadyChanged;
            _position.Updated += OnPositionUpdated;
            _position.Recalculated += OnPositionRecalculated;
            _position.ProfitChanged += OnPositionProfitsChanged;
            _tradingAccountInfoRepository.TradingAccountInfo.Updated += OnTradingAccountUpdated;
            // Fills in real values right away instead of waiting for the first position event.
            UpdateProperties();
        }

        public string TotalCommission
        {
            get => _totalCommissionsField.Get();
            private set => _totalCommissionsField.Set(value);
        }

        /// <summary>
        /// Deposit-asset precision passed to every FormatMoney call.
        /// </summary>
        private int Digits => _depositAssetDigitsEagerValueSource.Value;
        public string UnrealizedSwapsTitle { get; }
        public bool IsCommissionsVisible { get; }
        public bool IsSwapVisible => _isSwapVisibleField.Value;
        public string Swap => _swapField.Value;
        public string NetProfit => _netProfitField.Value;
        public string GrossProfit => _grossProfitField.Value;
        public string GrossProfitTitle => _grossProfitTitleField.Value;
        public string NetProfitTitle => _netProfitTitleField.Value;

        public string PnlConversionFee
        {
            get => _pnlConversionFeeField.Get();
            private set => _pnlConversionFeeField.Set(value);
        }

        public string BrokerCommission
        {
            get => _brokerCommissionField.Get();
            private set => _brokerCommissionField.Set(value);
        }

        public string PartnerCommission
        {
            get => _partnerCommissionField.Get();
            private set => _partnerCommissionField.Set(value);
        }

        public string FollowerCommission
        {
            get => _followerCommissionField.Get();
            private set => _followerCommissionField.Set(value);
        }

        /// <summary>
        /// Must run on the main thread; refreshes everything except swap visibility, which depends
        /// only on account info.
        /// </summary>
        private void UpdateProperties()
        {
            ThreadAssert.IsMain();
            _swapField.Refresh();
            _grossProfitField.Refresh();
            _netProfitField.Refresh();
            UpdateTitleProperties();
            UpdateCommissions(_position.Commissions);
        }

        /// <summary>
        /// The three position events all lead to the same full refresh.
        /// </summary>
        private void OnPositionProfitsChanged()
        {
            UpdateProperties();
        }

        private void OnPositionRecalculated(IPosition obj)
        {
            UpdateProperties();
        }

        private void OnPositionUpdated(IPosition obj)
        {
            UpdateProperties();
        }

        /// <summary>
        /// Closed status is checked first, so even a known amount shows as the dash; an open
        /// position with 12.3456 and Digits 2 is handed to the formatter with precision 2.
        /// </summary>
        private string FormatMoney(decimal? number)
        {
            return _position.Status == PositionStatus.Closed || !number.HasValue
                ? Dash
                : _moneyFormatter.FormatWithPrecision(number.Value, Digits);
        }

        private void OnTradingAccountUpdated()
        {
            _isSwapVisibleField.Refresh();
        }

        /// <summary>
        /// The fee is refreshed here too, because it shares the digits-based formatting and is
        /// updated on the same triggers.
        /// </summary>
        private void UpdateCommissions(Commissions commissions)
        {
            BrokerCommission = FormatMoney(_commissionMultiplier * commissions.BrokerCommission);
            PartnerCommission = FormatMoney(_commissionMultiplier * commissions.PartnerCommission);
            FollowerCommission = FormatMoney(_commissionMultiplier * commissions.CopyTradingCommission);
            TotalCommission = FormatMoney(_commissionMultiplier * commissions.TotalCommission);
            UpdatePnlConversionFee();
        }

        /// <summary>
        /// Reads DepositAsset only when the provider is ready; the fee is computed from the
        /// symbol's quote asset, the deposit asset, gross profit and the position's conversion-fee
        /// rate.
        /// </summary>
        private void UpdatePnlConversionFee()
        {
            if (_depositAssetProvider.IsReady)
                PnlConversionFee = FormatMoney(
                    _profitCalculationService.CalculatePnlConversionFee(
                        _position.Symbol.QuoteAsset,
                        _depositAssetProvider.DepositAsset,
                        _position.Profits.GrossProfit,
                        _position.PnlConversionFeeRate
                    )
                );
            else
                PnlConversionFee = Dash;
        }

        /// <summary>
        /// Readiness affects only the titles and the fee, the two outputs that read the deposit
        /// asset.
        /// </summary>
        private void OnDepositAssetProviderIsReadyChanged()
        {
            UpdateTitleProperties();
            UpdatePnlConversionFee();
        }

        /// <summary>
        /// Re-formats the commissions and the conversion fee with the new precision.
        /// </summary>
        private void OnDepositAssetDigitsChanged()
        {
            UpdateCommissions(_position.Commissions);
        }

        private void UpdateTitleProperties()
        {
            _grossProfitTitleField.Refresh();
            _netProfitTitleField.Refresh();
        }

        /// <summary>
        /// Unsubscribes from every event hooked in the constructor and disposes the five mutable
        /// fields.
        /// </summary>
        public void Dispose()
        {
            _position.Updated -= OnPositionUpdated;
            _position.Recalculated -= OnPositionRecalculated;
            _position.ProfitChanged -= OnPositionProfitsChanged;
            _depositAssetProvider.IsReadyChanged -= OnDepositAssetProviderIsReadyChanged;
            _depositAssetDigitsEagerValueSource.Invalidated -= OnDepositAssetDigitsChanged;
            _tradingAccountInfoRepository.TradingAccountInfo.Updated -= OnTradingAccountUpdated;
            _brokerCommissionField.Dispose();
            _partnerCommissionField.Dispose();
            _followerCommissionField.Dispose();
            _totalCommissionsField.Dispose();
            _pnlConversionFeeField.Dispose();
        }
    }
}
