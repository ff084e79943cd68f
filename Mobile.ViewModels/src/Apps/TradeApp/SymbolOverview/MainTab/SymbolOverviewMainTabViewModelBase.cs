/*
 * Provides the shared body of the symbol overview's main tab, which holds nine card view models
 * for the tab's symbol context. The constructor only stores the symbol context and one factory per
 * card; no card exists until the first InitializeCards call creates all nine and raises one change
 * notification for every property. OnActivated and OnDeactivated only flip IsActive, and derived
 * tabs extend them around their own main card. Dispose works whether or not the cards were ever
 * built, because every release step tolerates a null card.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Core.Container;
using Mobile.Domain.Context;
using Mobile.Domain.Tutorial;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.Autochartists;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.Details;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.TabToolbarItems;
using Mobile.ViewModels.Symbols.Info;

namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab
{
    /// <summary>
    /// The overview tab of one symbol: the main trade card on top of the chart, sentiment, news,
    /// description, Autochartist, details, statistics, market hours and leverage cards. The cards
    /// are built by InitializeCards, all for the tab's symbol context, and disposed with the tab.
    /// </summary>
    public abstract class SymbolOverviewMainTabViewModelBase : ViewModel, ISymbolOverviewMainTabViewModelBase, IDisposable
    {
        /// <summary>
        /// One static array shared by every instance; SupportedSteps hands it out as is, so callers
        /// see the same five steps in this order.
        /// </summary>
        private static readonly TutorialStep[] Steps =
        {
            TutorialStep.CloserLookAtSymbol, TutorialStep.PriceChangeChart, TutorialStep.TradeButtons,
            TutorialStep.BuyTradeButton, TutorialStep.SellTradeButton
        };

        private readonly IFactory<ISymbolContext, ISymbolOverviewChartCardViewModel> _chartCardFactory;
        private readonly IFactory<ISymbolContext, ISymbolOverviewSentimentsCardViewModel> _sentimentsCardFactory;
        private readonly IFactory<ISymbolContext, ISymbolOverviewNewsCardViewModel> _newsCardFactory;
        private readonly IFactory<ISymbolContext, ISymbolOverviewSymbolDescriptionCardViewModel> _descriptionCardFactory;
        private readonly IFactory<ISymbolContext, ISymbolOverviewAutochartistsCardViewModel> _autochartistsCardFactory;
        private readonly IFactory<ISymbolContext, ISymbolOverviewDetailsCardViewModel> _detailsCardFactory;
        private readonly ISymbolOverviewTradeStatisticsCardViewModelFactory _tradeStatisticsCardFactory;
        private readonly ISymbolOverviewMarketHoursCardViewModelFactory _marketHoursCardFactory;
        private readonly ISymbolOverviewLeverageCardViewModelFactory _leverageCardFactory;
        /// <summary>
        /// Stays true once set, so the cards are created at most once per tab instance.
        /// </summary>
        private bool _areCardsInitialized;

        protected SymbolOverviewMainTabViewModelBase(
            ISymbolContext symbolContext,
            IFactory<ISymbolContext, ISymbolOverviewChartCardViewModel> chartCardFactory,
            IFactory<ISymbolContext, ISymbolOverviewSentimentsCardViewModel> sentimentsCardFactory,
            IFactory<ISymbolContext, ISymbolOverviewNewsCardViewModel> newsCardFactory,
            IFactory<ISymbolContext, ISymbolOverviewSymbolDescriptionCardViewModel> descriptionCardFactory,
            IFactory<ISymbolContext, ISymbolOverviewAutochartistsCardViewModel> autochartistsCardFactory,
            IFactory<ISymbolContext, ISymbolOverviewDetailsCardViewModel> detailsCardFactory,
            ISymbolOverviewTradeStatisticsCardViewModelFactory tradeStatisticsCardFactory,
            ISymbolOverviewMarketHoursCardViewModelFactory marketHoursCardFactory,
            ISymbolOverviewLeverageCardViewModelFactory leverageCardFactory)
        {
            SymbolContext = symbolContext;
            _chartCardFactory = chartCardFactory;
            _sentimentsCardFactory = sentimentsCardFactory;
            _newsCardFactory = newsCardFactory;
            _descriptionCardFactory = descriptionCardFactory;
            _autochartistsCardFactory = autochartistsCardFactory;
            _detailsCardFactory = detailsCardFactory;
            _tradeStatisticsCardFactory = tradeStatisticsCardFactory;
            _marketHoursCardFactory = marketHoursCardFactory;
            _leverageCardFactory = leverageCardFactory;
        }

        protected ISymbolContext SymbolContext { get; }

        /// <summary>
        /// True between OnActivated and OnDeactivated; derived tabs call the base first on
        /// activation and last on deactivation, so it is true for as long as their main card is
        /// active.
        /// </summary>
        protected bool IsActive { get; private set; }

        public ISymbolOverviewChartCardViewModel SymbolOverviewChartCardViewModel { get; private set; }
        public ISymbolOverviewSentimentsCardViewModel SymbolOverviewSentimentsCardViewModel { get; private set; }
        public ISymbolOverviewNewsCardViewModel SymbolOverviewNewsCardViewModel { get; private set; }
        public ISymbolOverviewSymbolDescriptionCardViewModel SymbolOverviewSymbolDescriptionCardViewModel { get; private set; }
        public ISymbolOverviewAutochartistsCardViewModel SymbolOverviewAutochartistsCardViewModel { get; private set; }
        public ISymbolOverviewDetailsCardViewModel SymbolOverviewDetailsCardViewModel { get; private set; }
        public ISymbolOverviewTradeStatisticsCardViewModel SymbolOverviewTradeStatisticsCardViewModel { get; private set; }
        public ISymbolOverviewMarketHoursCardViewModel SymbolOverviewMarketHoursCardViewModel { get; private set; }
        public ISymbolOverviewLeverageCardViewModel SymbolOverviewLeverageCardViewModel { get; private set; }

        public IEnumerable<TutorialStep> SupportedSteps => Steps;

        public string Title => MobileStrings.Overview;

        public string AnalyticScreenId => "SymbolOverview";

        public string TabInfoMessage => null;

        /// <summary>
        /// A single empty array, so this tab never shows toolbar items.
        /// </summary>
        public IReadOnlyCollection<IToolbarItemViewModel> TabToolbarItemViewModelCollection { get; } = Array.Empty<IToolbarItemViewModel>();

        /// <summary>Builds the cards once; later calls do nothing.</summary>
        public Task InitializeCards()
        {
            // A second call returns a completed task and keeps the cards that already exist.
            if (_areCardsInitialized)
            {
                return Task.CompletedTask;
            }

            _areCardsInitialized = true;
            // Every card gets the same SymbolContext the tab was built with, so all of them
            // describe one symbol.
            SymbolOverviewChartCardViewModel = _chartCardFactory.Create(SymbolContext);
            SymbolOverviewSentimentsCardViewModel = _sentimentsCardFactory.Create(SymbolContext);
            SymbolOverviewNewsCardViewModel = _newsCardFactory.Create(SymbolContext);
            SymbolOverviewSymbolDescriptionCardViewModel = _descriptionCardFactory.Create(SymbolContext);
            SymbolOverviewAutochartistsCardViewModel = _autochartistsCardFactory.Create(SymbolContext);
            SymbolOverviewDetailsCardViewModel = _detailsCardFactory.Create(SymbolContext);
            SymbolOverviewTradeStatisticsCardViewModel = _tradeStatisticsCardFactory.Create(SymbolContext);
            SymbolOverviewMarketHoursCardViewModel = _marketHoursCardFactory.Create(SymbolContext);
            SymbolOverviewLeverageCardViewModel = _leverageCardFactory.Create(SymbolContext);
            // The private setters above raise nothing, so this one notification is what lets bound
            // views pick up the nine new cards.
            RaiseAllPropertiesChanged();
            // Card creation is synchronous; the Task return only fits callers that await it.
            return Task.CompletedTask;
        }

        public virtual void OnActivated()
        {
            IsActive = true;
        }

        public virtual void OnDeactivated()
        {
            IsActive = false;
        }

        /// <summary>
        /// Before InitializeCards every card property is null, and Release and the null-conditional
        /// calls then do nothing, so a tab that was never shown can still be disposed.
        /// </summary>
        public virtual void Dispose()
        {
            // The first six card types are released through Release, because disposal for them
            // depends on whether the created object implements IDisposable.
            Release(SymbolOverviewChartCardViewModel);
            Release(SymbolOverviewSentimentsCardViewModel);
            Release(SymbolOverviewNewsCardViewModel);
            Release(SymbolOverviewSymbolDescriptionCardViewModel);
            Release(SymbolOverviewAutochartistsCardViewModel);
            Release(SymbolOverviewDetailsCardViewModel);
            // These three card types expose Dispose directly, so only a null card is skipped.
            SymbolOverviewTradeStatisticsCardViewModel?.Dispose();
            SymbolOverviewMarketHoursCardViewModel?.Dispose();
            SymbolOverviewLeverageCardViewModel?.Dispose();
        }

        /// <summary>
        /// An object that is null or does not implement IDisposable is ignored.
        /// </summary>
        private static void Release(object card)
        {
            (card as IDisposable)?.Dispose();
        }
    }
}
