/*
 * Decides whether sizes for a symbol are shown in stakes, units or lots. The trading account type
 * is checked first. A bet-trading account always gets Stake, whatever the symbol. Otherwise the
 * asset class settings of the symbol decide: Units mode gives Unit, and every other mode gives
 * Lot.
 */
using Core.Container.Attributes;
using Core.Container.Attributes.Exported;
using Mobile.Domain.Account;
using Mobile.Domain.Sizes;
using Mobile.Domain.Symbols;
using Mobile.ViewModels.Services.AssetClass;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.Sizes
{
    [Export(InstanceKind.PerDependency, typeof(IUISizeKindProvider))]
    public class UISizeKindProvider : IUISizeKindProvider
    {
        private readonly IAssetClassSettingsService _assetClassSettingsService;
        private readonly ITradingAccountInfoRepository _tradingAccountInfoRepository;

        public UISizeKindProvider(ITradingAccountInfoRepository tradingAccountInfoRepository,
            IAssetClassSettingsService assetClassSettingsService)
        {
            _tradingAccountInfoRepository = tradingAccountInfoRepository;
            _assetClassSettingsService = assetClassSettingsService;
        }

        public UISizeKind GetSizeKind(ISymbol symbolModel)
        {
            // Read on every call, so a change of trading account info changes the result without
            // recreating this provider.
            var traderAccountType = _tradingAccountInfoRepository.TradingAccountInfo.TraderAccountType;

            // Checked before the asset class settings, so for a bet-trading account even a
            // Units-mode symbol gives Stake.
            if (traderAccountType == AccountType.BetTrading)
            {
                return UISizeKind.Stake;
            }

            var assetClassSettings = _assetClassSettingsService.GetSettings(symbolModel.AssetClass);

            if (assetClassSettings.TradingMode == AssetClassTradingMode.Units)
            {
                return UISizeKind.Unit;
            }

            // Fallback for every trading mode other than Units, for example a lot-mode asset class
            // on a non-bet account.
            return UISizeKind.Lot;
        }
    }
}
