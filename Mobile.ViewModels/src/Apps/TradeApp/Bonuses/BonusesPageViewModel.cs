/*
 * Formats the four bonus figures shown on the bonus page: total bonus, active bonus, conversion
 * ratio and converted amount. Each figure is a calculated field that recomputes when refreshed.
 * The constructor wires each provider's change event to the matching refresh, and a change in
 * deposit asset readiness refreshes all four. The money strings stay null until the deposit asset
 * is ready, because formatting needs its display name and digits. Dispose removes every
 * subscription made in the constructor.
 */
using System;
using Mobile.Domain.Account;
using Mobile.Domain.Assets.DepositAsset;
using Mobile.Domain.Bonuses;
using Core.Container.Attributes;
using Core.Tools.Threading.Asserts;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Instrumentation.Formatting;
using Mobile.ViewModels.Instrumentation.Threading;

namespace Mobile.ViewModels.Apps.TradeApp.Bonuses
{
    [Export(InstanceKind.NewInstanceOnEachCall, typeof(IBonusesPageViewModel))]
    public class BonusesPageViewModel : ViewModel, IBonusesPageViewModel
    {
        /// <summary>
        /// Fraction digits used when the deposit asset is not ready to supply its own count.
        /// </summary>
        private const int DefaultDigitsCount = 2;
        private readonly IAccountCalculatedInfoProvider _accountCalculatedInfoProvider;
        private readonly ICalculatedField<string> _activeBonusField;

        private readonly ICalculatedField<string> _convertedField;
        private readonly IDepositAssetProvider _depositAssetProvider;
        private readonly IMoneyFormatter _moneyFormatter;
        private readonly ICalculatedField<string> _ratioField;
        private readonly IRealizedBonusProvider _realizedBonusProvider;
        private readonly ICalculatedField<string> _totalBonusField;
        private readonly ITradingAccountInfoRepository _tradingAccountInfoRepository;

        public BonusesPageViewModel(ITradingAccountInfoRepository tradingAccountInfoRepository,
            IAccountCalculatedInfoProvider accountCalculatedInfoProvider,
            IMoneyFormatter moneyFormatter,
            IDepositAssetProvider depositAssetProvider,
            IRealizedBonusProvider realizedBonusProvider)
        {
            // Construction must happen on the main thread, and this is asserted before any
            // subscription is made.
            ThreadAssert.IsMain();
            _tradingAccountInfoRepository = tradingAccountInfoRepository;
            _accountCalculatedInfoProvider = accountCalculatedInfoProvider;
            _moneyFormatter = moneyFormatter;
            _depositAssetProvider = depositAssetProvider;
            _realizedBonusProvider = realizedBonusProvider;

            _totalBonusField = CalculatedFields.CreateCalculatedField(this, nameof(TotalBonus), CalculateTotalBonus);
            _activeBonusField = CalculatedFields.CreateCalculatedField(this, nameof(ActiveBonus), CalculateActiveBonus);
            _ratioField = CalculatedFields.CreateCalculatedField(this, nameof(Ratio), CalculateRatio);
            _convertedField = CalculatedFields.CreateCalculatedField(this, nameof(Converted), CalculateConverted);

            _accountCalculatedInfoProvider.Updated += RefreshActiveBonus;
            _tradingAccountInfoRepository.TradingAccountInfo.Updated += RefreshTotalBonus;
            _realizedBonusProvider.RealizedBonusChanged += RefreshConverted;
            _depositAssetProvider.IsReadyChanged += OnDepositAssetProviderIsReadyChanged;
        }

        /// <summary>
        /// Null while the deposit asset provider is not ready. FormatWithDepositAsset uses this
        /// null to return null instead of a formatted amount.
        /// </summary>
        private string? DepositAssetNameOrNull => _depositAssetProvider.IsReady ? _depositAssetProvider.DepositAsset.DisplayName : null;

        private ITradingAccountInfo TradingAccountInfo => _tradingAccountInfoRepository.TradingAccountInfo;

        public string TotalBonus => _totalBonusField.Value;
        public string ActiveBonus => _activeBonusField.Value;
        public string Ratio => _ratioField.Value;
        public string Converted => _convertedField.Value;

        private int GetDepositAssetDigits()
        {
            return _depositAssetProvider.IsReady ? _depositAssetProvider.DepositAsset.Info.Digits : DefaultDigitsCount;
        }

        /// <summary>
        /// A zero rate returns the not-convertible text before the conversion type is read. For
        /// Money, SizeFormatHelper shortens the rate and "$ " is prefixed to it. For
        /// LotTimesLeverage, the raw rate goes into the lots text. Any other conversion type throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        private string CalculateRatio()
        {
            decimal ratio = TradingAccountInfo.BonusConversionRate;
            if (ratio == 0)
            {
                return MobileStrings.BonusTransactions_BonusIsNotConvertible;
            }

            switch (TradingAccountInfo.BonusConversionType)
            {
                case BonusConversionType.Money:
                    var forexShortVolume = SizeFormatHelper.GetForexShortVolume(ratio);
                    return string.Format(MobileStrings.BonusesTabViewModel_Ratio_0, "$ " + forexShortVolume);
                case BonusConversionType.LotTimesLeverage:
                    return string.Format(MobileStrings.BonusesTabViewModel_LotsRatio_0, ratio);
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Readiness of the deposit asset changes the name and digits used in formatting. All four
        /// fields are therefore refreshed, not only the money ones.
        /// </summary>
        private void OnDepositAssetProviderIsReadyChanged()
        {
            RefreshTotalBonus();
            RefreshActiveBonus();
            RefreshConverted();
            _ratioField.Refresh();
        }

        private void RefreshConverted()
        {
            _convertedField.Refresh();
        }

        private void RefreshTotalBonus()
        {
            _totalBonusField.Refresh();
        }

        private void RefreshActiveBonus()
        {
            _activeBonusField.Refresh();
        }

        /// <summary>
        /// Returns null when no deposit asset name is available. Otherwise it passes the amount,
        /// the asset name and the asset's digit count to the money formatter.
        /// </summary>
        private string? FormatWithDepositAsset(decimal bonusAmount)
        {
            return DepositAssetNameOrNull != null
                ? _moneyFormatter.FormatWithPrecisionAndPrefixAsSign(bonusAmount, DepositAssetNameOrNull, GetDepositAssetDigits())
                : null;
        }

        private string? CalculateActiveBonus()
        {
            return FormatWithDepositAsset(_accountCalculatedInfoProvider.ActiveBonus);
        }

        /// <summary>
        /// A missing broker or partner bonus counts as zero. For example, a broker bonus of 150
        /// with a null partner bonus gives 150 before formatting.
        /// </summary>
        private string? CalculateTotalBonus()
        {
            return FormatWithDepositAsset(TradingAccountInfo.BonusFromBroker.GetValueOrDefault() + TradingAccountInfo.BonusFromPartner.GetValueOrDefault());
        }

        /// <summary>
        /// The realized amount is requested from the provider each time the field recalculates,
        /// rather than read from a stored value.
        /// </summary>
        private string? CalculateConverted()
        {
            return FormatWithDepositAsset(_realizedBonusProvider.CalculateRealizedBonus());
        }

        /// <summary>
        /// Unsubscribes from the four providers in the same pairing the constructor used, so these
        /// events no longer trigger refreshes after disposal.
        /// </summary>
        public void Dispose()
        {
            _accountCalculatedInfoProvider.Updated -= RefreshActiveBonus;
            _tradingAccountInfoRepository.TradingAccountInfo.Updated -= RefreshTotalBonus;
            _realizedBonusProvider.RealizedBonusChanged -= RefreshConverted;
            _depositAssetProvider.IsReadyChanged -= OnDepositAssetProviderIsReadyChanged;
        }
    }
}
