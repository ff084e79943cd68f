/*
 * The Android balance line view model adds no behavior of its own. It passes every dependency
 * unchanged to BalanceLineViewModel, which builds the pages through the factories and drives
 * visibility from the visibility, current-screen, status-panel setting and keyboard sources.
 */
using Core.Container;
using Mobile.Domain.Parameters;
using Mobile.ViewModels.Apps.TradeApp.Bonuses;
using Mobile.ViewModels.Controls.BalanceLine;

namespace Mobile.Droid.ViewModels.Main.BalanceLine
{
    /// <summary>The main page's balance line on Android: the shared strip with its five pages.</summary>
    public sealed class DroidBalanceLineViewModel : BalanceLineViewModel
    {
        /// <summary>
        /// The argument order must match the base constructor. The five page factories come last,
        /// in page order: balance, balance in USD, free margin, trading sessions and bonuses.
        /// </summary>
        public DroidBalanceLineViewModel(
            IBalanceLineVisibilityService balanceLineVisibilityService,
            IBalanceLineVisibleOnCurrentScreenService balanceLineVisibleOnCurrentScreenService,
            IBalanceLineShowStatusPanelSettingReporterService balanceLineShowStatusPanelSettingReporterService,
            IKeyboardBasedHideBalanceLineValueSource keyboardBasedHideBalanceLineValueSource,
            IBrokerConfigurationRepository brokerConfigurationRepository,
            IBalanceLineStateManager stateManager,
            IFactory<IBalancePageViewModel> balancePageViewModelFactory,
            IFactory<IBalanceInUsdPageViewModel> balanceInUsdPageViewModelFactory,
            IFactory<IFreeMarginPageViewModel> freeMarginPageViewModelFactory,
            IFactory<ITradingSessionsPageViewModel> tradingSessionsPageViewModelFactory,
            IFactory<IBonusesPageViewModel> bonusesPageViewModelFactory)
            : base(balanceLineVisibilityService, balanceLineVisibleOnCurrentScreenService, balanceLineShowStatusPanelSettingReporterService,
                   keyboardBasedHideBalanceLineValueSource, brokerConfigurationRepository, stateManager, balancePageViewModelFactory,
                   balanceInUsdPageViewModelFactory, freeMarginPageViewModelFactory, tradingSessionsPageViewModelFactory, bonusesPageViewModelFactory)
        {
        }
    }
}
