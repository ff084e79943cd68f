/*
 * Reports whether the screen on top supports the onboarding ribbon. The value is true when the top
 * tab or navigatable view model, ignoring dialogs, implements any of the listed tab interfaces,
 * and it is recalculated whenever that top view model changes.
 */
namespace Mobile.ViewModels.FluidOnBoardingRibbon.Infrastructure
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using Core.Container.Attributes;
    using Mobile.Domain.ValueSources;
    using Mobile.ViewModels.Apps.TradeApp.Bonuses;
    using Mobile.ViewModels.Apps.TradeApp.History;
    using Mobile.ViewModels.Apps.TradeApp.Orders;
    using Mobile.ViewModels.Apps.TradeApp.Positions;
    using Mobile.ViewModels.Apps.TradeApp.PriceAlerts;
    using Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab;
    using Mobile.ViewModels.Apps.TradeApp.Transactions;
    using Mobile.ViewModels.Apps.TradeApp.Watchlist;
    using Mobile.ViewModels.Services.Navigation;

    [Export(InstanceKind.Single, typeof(IFluidOnboardingShowOnCurrentScreenValueSource))]
    public class FluidOnboardingShowOnCurrentScreenValueSource : ValueSource<bool>,
        IFluidOnboardingShowOnCurrentScreenValueSource
    {
        /// <summary>
        /// Matching uses IsInstanceOfType, so any implementing type counts. Adding an interface
        /// here enables the ribbon on that tab.
        /// </summary>
        private static readonly IEnumerable<Type> _tabViewModelsWithRibbon = new[]
        {
            typeof(IWatchlistTabViewModel),
            typeof(ISymbolOverviewMainTabViewModelBase),
            typeof(IPositionsTabViewModel),
            typeof(IOrdersTabViewModel),
            typeof(IHistoryTabViewModel),
            typeof(IPriceAlertsTabViewModel),
            typeof(ITransactionsTabViewModel),
            typeof(IMainBonusesTabViewModel),
        };
        
        private readonly ITopViewModelService _topViewModelService;

        public FluidOnboardingShowOnCurrentScreenValueSource(ITopViewModelService topViewModelService)
        {
            _topViewModelService = topViewModelService;
            _topViewModelService.TabOrNavigatableViewModelExceptDialogsChanged += Invalidate;
        }
        
        protected override bool CalculateValue()
        {
            // A null top view model matches no type, which gives false.
            return _tabViewModelsWithRibbon.Any(type => type.IsInstanceOfType(_topViewModelService.TabOrNavigatableViewModelExceptDialogs));
        }
    }
}
