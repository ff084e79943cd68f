/*
 * Chooses the screen shown after an order is placed. NavigateBack only closes the current screen
 * through the supplied close service, and does nothing when that service is null. Otherwise, if a
 * SymbolOverviewViewModel is anywhere on the back stack, the stack is rebuilt as the trade app
 * with that symbol's overview on the Orders or Positions tab. This is skipped during the
 * placing-order and position-open tutorial steps. In every other case the stack becomes the trade
 * app on the Orders or Positions tab.
 */
using Core.Container.Attributes;
using Mobile.Domain.Tutorial;
using Mobile.Domain.Tutorial.StateMachine.TutorialStates;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview;
using Mobile.ViewModels.Apps.TradeApp.TradeTabs;
using Mobile.ViewModels.Services.Navigation.CloseScreen;

namespace Mobile.ViewModels.Services.Navigation
{
    [Export(InstanceKind.MemberPerInstance, typeof(IAfterOrderPlaceNavigationService))]
    public sealed class AfterOrderPlaceNavigationService : IAfterOrderPlaceNavigationService
    {
        private readonly IBackStackInformationService _backStackInformationService;
        private readonly INavigationService _navigationService;
        private readonly ITutorialCurrentStepValueSource _tutorialCurrentStepValueSource;

        public AfterOrderPlaceNavigationService(
            IBackStackInformationService backStackInformationService,
            INavigationService navigationService,
            ITutorialCurrentStepValueSource tutorialCurrentStepValueSource)
        {
            _backStackInformationService = backStackInformationService;
            _navigationService = navigationService;
            _tutorialCurrentStepValueSource = tutorialCurrentStepValueSource;
        }

        public void NavigateTo(AfterPlaceOrderNavigationAction afterPlaceOrderNavigationAction,
            string symbolName, ICloseScreenService closeScreenService)
        {
            if (afterPlaceOrderNavigationAction == AfterPlaceOrderNavigationAction.NavigateBack)
            {
                if (closeScreenService != null)
                {
                    closeScreenService.Close();
                }

                return;
            }

            if (_backStackInformationService.ContainsExactType(typeof(SymbolOverviewViewModel)))
            {
                // While the tutorial is in either of these steps the current screens are left as
                // they are, and no back stack is replaced.
                if (_tutorialCurrentStepValueSource.Value is IPlacingOrderTutorialState || _tutorialCurrentStepValueSource.Value is IPositionIsNowOpenTutorialState)
                {
                    return;
                }

                // Only NavigateToOrders selects Orders; any other action that reaches this line
                // selects Positions.
                var symbolOverviewSelectedTab = afterPlaceOrderNavigationAction == AfterPlaceOrderNavigationAction.NavigateToOrders
                    ? SymbolOverviewTabs.Orders
                    : SymbolOverviewTabs.Positions;

                // The TradeApp factory puts a TradeAppViewModel item with no parameter beneath the
                // symbol overview, unless SymbolOverviewViewModel is assignable to
                // TradeAppViewModel.
                var backStackConfiguration = BackStackConfigurationFactory.TradeApp.Create<SymbolOverviewViewModel>(new SymbolOverviewViewModelParameters
                {
                    SymbolName = symbolName,
                    DesiredTabKind = symbolOverviewSelectedTab
                });

                _navigationService.SetBackStack(backStackConfiguration);
                return;
            }

            var selectedTab = afterPlaceOrderNavigationAction == AfterPlaceOrderNavigationAction.NavigateToOrders
                ? TradeTabs.Orders
                : TradeTabs.Positions;

            var parameters = new TradeAppViewModelParameters
            {
                DesiredTabKind = selectedTab
            };
            _navigationService.SetBackStack(typeof(TradeAppViewModel), parameters);
        }
    }
}
