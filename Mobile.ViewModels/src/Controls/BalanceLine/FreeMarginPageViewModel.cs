/*
 * Shows four account margin figures as display strings, each held in a calculated field whose
 * getter formats a provider value or yields an empty string while its sources are not ready.
 * Events from the trading account repository, the calculated account info provider and the deposit
 * asset provider all land in one Refresh handler, which re-evaluates all four fields at once.
 * Money values need both the account and the deposit asset, because formatting reads the asset's
 * display name and digits. The stop-out level needs only the account. Dispose detaches the same
 * four handlers that the constructor attaches.
 */
using System.Globalization;
using Core.Container.Attributes;
using Core.Tools.Threading.Asserts;
using Mobile.Domain.Account;
using Mobile.Domain.Assets.DepositAsset;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Instrumentation.Formatting;
using Mobile.ViewModels.Instrumentation.Threading;

namespace Mobile.ViewModels.Controls.BalanceLine
{
    /// <summary>
    /// Free margin and used margin in the deposit asset, margin level and stop-out level in percent;
    /// all blank until the account info and the deposit asset are ready.
    /// </summary>
    [Export(InstanceKind.InstancePerResolve, typeof(IFreeMarginPageViewModel))]
    public class FreeMarginPageViewModel : ViewModel, IFreeMarginPageViewModel
    {
        private readonly IAccountCalculatedInfoProvider _accountCalculatedInfoProvider;
        private readonly IDepositAssetProvider _depositAssetProvider;
        private readonly IMoneyFormatter _moneyFormatter;
        private readonly ITradingAccountInfoRepository _tradingAccountInfoRepository;
        private readonly ICalculatedField<string> _freeMargin;
        private readonly ICalculatedField<string> _marginUsed;
        private readonly ICalculatedField<string> _marginLevel;
        private readonly ICalculatedField<string> _marginStopoutLevel;

        public FreeMarginPageViewModel(ITradingAccountInfoRepository tradingAccountInfoRepository,
            IDepositAssetProvider depositAssetProvider, IMoneyFormatter moneyFormatter,
            IAccountCalculatedInfoProvider accountCalculatedInfoProvider)
        {
            ThreadAssert.IsMain();

            _tradingAccountInfoRepository = tradingAccountInfoRepository;
            _depositAssetProvider = depositAssetProvider;
            _moneyFormatter = moneyFormatter;
            _accountCalculatedInfoProvider = accountCalculatedInfoProvider;

            // Each getter checks readiness every time it is evaluated. A field evaluated before
            // both the account and the deposit asset are ready therefore yields an empty string
            // and never reaches DepositAsset.
            _freeMargin = CalculatedFields.CreateCalculatedField(this, nameof(FreeMargin),
                () => IsReady() ? FormatAsMoney(_accountCalculatedInfoProvider.FreeMargin) : string.Empty);
            _marginUsed = CalculatedFields.CreateCalculatedField(this, nameof(MarginUsed),
                () => IsReady() ? FormatAsMoney(_accountCalculatedInfoProvider.MarginUsed) : string.Empty);
            _marginLevel = CalculatedFields.CreateCalculatedField(this, nameof(MarginLevel),
                () => IsReady() ? FormatAsPercent(_accountCalculatedInfoProvider.MarginLevel) : string.Empty);
            // The stop-out level is a percentage with no currency, so it waits only for the
            // account repository and not for the deposit asset.
            _marginStopoutLevel = CalculatedFields.CreateCalculatedField(this, nameof(MarginStopoutLevel),
                () => _tradingAccountInfoRepository.IsReady
                    ? FormatAsPercent(_tradingAccountInfoRepository.TradingAccountInfo.MarginStopoutLevel)
                    : string.Empty);

            // Any of these four events refreshes every field. Dispose must remove exactly these
            // handlers, since a publisher holding a handler keeps this instance reachable.
            _tradingAccountInfoRepository.TradingAccountInfo.Updated += Refresh;
            _tradingAccountInfoRepository.IsReadyChanged += Refresh;
            _accountCalculatedInfoProvider.Updated += Refresh;
            _depositAssetProvider.IsReadyChanged += Refresh;
        }

        public string FreeMargin => _freeMargin.Value;

        public string MarginUsed => _marginUsed.Value;

        public string MarginLevel => _marginLevel.Value;

        public string MarginStopoutLevel => _marginStopoutLevel.Value;

        private bool IsReady()
        {
            // The deposit asset is part of the check because FormatAsMoney reads its display name
            // and digits.
            return _tradingAccountInfoRepository.IsReady && _depositAssetProvider.IsReady;
        }

        private string FormatAsMoney(decimal value)
        {
            // Precision comes from the deposit asset's digits and the prefix from its display
            // name. The getters reach this only after IsReady has passed, so DepositAsset is
            // available here.
            return _moneyFormatter.FormatWithPrecisionAndGroupSeparatorAndPrefixAsSign(value,
                _depositAssetProvider.DepositAsset.DisplayName, _depositAssetProvider.DepositAsset.Info.Digits);
        }

        /// <summary>A margin level is unknown (shown as "-") while no margin is used.</summary>
        private static string FormatAsPercent(decimal? value)
        {
            // Format 0.## keeps at most two decimals and drops trailing zeros. For example,
            // 153.456 gives 153.46% and 150.00 gives 150%. The decimal separator follows the
            // current culture.
            return value.HasValue ? value.Value.ToString("0.##", CultureInfo.CurrentCulture) + "%" : "-";
        }

        private void Refresh()
        {
            // One handler serves all four sources, so every field is refreshed whichever event
            // fired.
            _freeMargin.Refresh();
            _marginUsed.Refresh();
            _marginLevel.Refresh();
            _marginStopoutLevel.Refresh();
        }

        public void Dispose()
        {
            // Mirrors the four subscriptions in the constructor.
            _tradingAccountInfoRepository.TradingAccountInfo.Updated -= Refresh;
            _tradingAccountInfoRepository.IsReadyChanged -= Refresh;
            _accountCalculatedInfoProvider.Updated -= Refresh;
            _depositAssetProvider.IsReadyChanged -= Refresh;
        }
    }
}
