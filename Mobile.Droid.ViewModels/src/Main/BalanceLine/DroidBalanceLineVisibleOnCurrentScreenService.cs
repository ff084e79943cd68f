/*
 * Decides whether the balance line shows on the current screen on Android. When the broker
 * configuration has the bottom menu disabled, the shared base decision applies. Otherwise the line
 * shows only if the current tab view model implements one of a fixed list of position-screen
 * interfaces. Changes to the current tab or to the broker configuration raise the
 * visibility-changed notification, and Dispose removes both subscriptions before the base cleanup.
 */
using System;
using System.Linq;
using Core.Tools.Threading.Asserts;
using Mobile.Domain.Parameters;
using Mobile.ViewModels.Apps.TradeApp.Positions;
using Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Browser.Internal;
using Mobile.ViewModels.CId.Solsato;
using Mobile.ViewModels.CId.WebView;
using Mobile.ViewModels.Controls.BalanceLine;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.Droid.ViewModels.Main.BalanceLine
{
    public class DroidBalanceLineVisibleOnCurrentScreenService : BalanceLineVisibleOnCurrentScreenService
    {
        private readonly IBrokerConfigurationRepository _brokerConfigurationRepository;
        /// <summary>
        /// Matched with IsAssignableFrom, so a view model counts if it implements any of these
        /// interfaces, not only if its type equals one.
        /// </summary>
        private readonly Type[] _screensWithEnabledBalanceLine = {
            typeof(ISymbolPositionsTabViewModel),
            typeof(IMainPositionsTabViewModel),
            typeof(IModifyPositionMainTabViewModel),
            typeof(IModifyPositionProtectTabViewModel),
            typeof(IModifyPositionChartTabViewModel),
            typeof(IModifyPositionDetailsTabViewModel),
        };
        private readonly ITopViewModelService _topViewModelService;

        public override bool IsVisible
        {
            get
            {
                // Must be read on the main thread, matching the main-thread tab property used
                // below.
                ThreadAssert.IsMain();

                if (!_brokerConfigurationRepository.CurrentBrokerConfiguration.IsBottomMenuEnabled)
                {
                    return base.IsVisible;
                }

                var topViewModel = _topViewModelService.MainThreadCurrentTabViewModel;

                if (topViewModel == null)
                {
                    // With the bottom menu enabled and no current tab view model, the line is
                    // hidden instead of falling back to the base decision.
                    return false;
                }
                
                var currentViewModelType = topViewModel.GetType();
                
                // Example: a class implementing IMainPositionsTabViewModel matches the second
                // entry and gives true; a type that matches none of the six entries gives false.
                return _screensWithEnabledBalanceLine.Any(screenType => screenType.IsAssignableFrom(currentViewModelType));
            }
        }

        public DroidBalanceLineVisibleOnCurrentScreenService(
            ITopViewModelService topViewModelService,
            IBrokerConfigurationRepository brokerConfigurationRepository) : base(topViewModelService)
        {
            _topViewModelService = topViewModelService;
            _brokerConfigurationRepository = brokerConfigurationRepository;

            // Both events use the same handler, so a tab switch and a broker configuration change
            // each raise the notification.
            _topViewModelService.MainThreadCurrentTabViewModelChanged += RaiseIsVisibleOnCurrentBrokerConfigurationChanged;
            _brokerConfigurationRepository.CurrentBrokerConfigurationChanged += RaiseIsVisibleOnCurrentBrokerConfigurationChanged;
        }

        public override void Dispose()
        {
            _topViewModelService.MainThreadCurrentTabViewModelChanged -= RaiseIsVisibleOnCurrentBrokerConfigurationChanged;
            _brokerConfigurationRepository.CurrentBrokerConfigurationChanged -= RaiseIsVisibleOnCurrentBrokerConfigurationChanged;
            
            base.Dispose();
        }
    }
}
