/*
 * Builds the positions tab for one symbol by handing PositionsTabViewModelBase two filters. A
 * SymbolPositionsFilter selects individual positions, and a relay filter keeps aggregated
 * positions whose symbol name equals the context symbol's current name. Listing, loading and
 * toolbar behaviour come from the base class. The only state kept here is the symbol context: its
 * change event triggers a refresh of both filtered collections until Dispose detaches the handler.
 */
using Core.Container.Attributes;
using Mobile.Domain.Context;
using Mobile.Domain.Trading.Positions.Aggregation;
using Mobile.Domain.Tutorial;
using Mobile.ViewModels.Symbols.Trade;
using System.Collections.Generic;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Instrumentation.ContextWatcher;
using Mobile.ViewModels.Localization;
using Mobile.Domain;
using Core.Tools.Threading;
using Core.Tools.Cancellation;
using Mobile.ViewModels.Apps.TradeApp.Positions;
using System.Linq;
using Mobile.Domain.Localization;
using Core.Container;
using Mobile.Domain.Repositories;
using Mobile.Domain.Repositories.Collections.Filtering;
using Mobile.Domain.Trading.Positions;
using Mobile.ViewModels.Apps.TradeApp.Orders;
using Mobile.ViewModels.Apps.TradeApp.Positions.Aggregated;
using Mobile.ViewModels.Apps.TradeApp.Positions.CloseFilteredPositions;
using Mobile.ViewModels.Apps.TradeApp.Positions.ParametersFactory;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Controls.Progress;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Persistence;
using Mobile.ViewModels.Services.Application;
using Mobile.ViewModels.Controls.ActionButton;
using Mobile.ViewModels.Services.Analytic;

namespace Mobile.ViewModels.Apps.TradeApp.Positions
{
	/// <summary>
	/// Prototype export: each resolution gets its own instance, so each one must be disposed to
	/// release its symbol subscription.
	/// </summary>
	[Export(InstanceKind.Prototype, typeof(ISymbolPositionsTabViewModel), typeof(SymbolPositionsTabViewModel))]
	public class SymbolPositionsTabViewModel : PositionsTabViewModelBase, ISymbolPositionsTabViewModel
	{
		/// <summary>
		/// The same context instance feeds both filters and this handler, so all three always look
		/// at one symbol.
		/// </summary>
		private readonly ISymbolContext _symbolContext;

		/// <summary>
		/// Positions are those of the context symbol (or the tutorial position while a tutorial
		/// runs); aggregated positions are matched by the context symbol's name.
		/// </summary>
		public SymbolPositionsTabViewModel(
			ISymbolContext symbolContext,
			ITutorialAvailabilityValueSource tutorialAvailabilityValueSource,
			IPositionForTutorialProvider positionForTutorialProvider,
			IPositionRepository positionRepository,
			IAggregatedPositionRepository aggregatedPositionRepository,
			IFactory<IPosition, IPositionViewModel> positionsViewModelFactory,
			IFactory<IAggregatedPosition, IAggregatedPositionViewModel> aggregatedPositionsViewModelFactory,
			IFactory<ILoadingStatusProvider, ILoadingStatusViewModel> loadingStatusViewModelFactory,
			IViewModelCollectionFactory viewModelCollectionFactory,
			IFilteredRepositoryItemsCollectionFactory filteredRepositoryItemsCollectionFactory,
			IMobileAggregatedPositionModeService mobileAggregatedPositionModeService,
			IFactory<ISymbolPositionsTabViewModelToolbarItemsProvider> positionsTabViewModelToolbarItemsProviderFactory,
			ICreateOrderActionButtonCommandFactory createOrderActionButtonCommandFactory,
			IExpandableCollectionAdapterFactory expandableCollectionAdapterFactory,
			IFactory<IRepositoryItemsFilter<IPosition>, INavigateToExtendedCloseFilteredPositionsCommand> navigateToClosePositionsCommandFactory)
			: base(
				new SymbolPositionsFilter(symbolContext, tutorialAvailabilityValueSource, positionForTutorialProvider),
				new RepositoryItemsRelayFilter<IAggregatedPosition>(p => p.Symbol.Name == symbolContext.Value.Name),
				new NotSpecifiedSymbolMarketOrderParametersFactory(),
				positionRepository,
				aggregatedPositionRepository,
				positionsViewModelFactory,
				aggregatedPositionsViewModelFactory,
				loadingStatusViewModelFactory,
				viewModelCollectionFactory,
				filteredRepositoryItemsCollectionFactory,
				mobileAggregatedPositionModeService,
				positionsTabViewModelToolbarItemsProviderFactory,
				createOrderActionButtonCommandFactory,
				expandableCollectionAdapterFactory,
				navigateToClosePositionsCommandFactory)
		{
			_symbolContext = symbolContext;
			// The aggregated filter is only a lambda and cannot observe symbol changes itself, so
			// this subscription is what makes its name comparison run again after the symbol
			// switches.
			_symbolContext.ValueChanged += SymbolContextOnValueChanged;
			// The array is fixed for the life of the instance and does not change with the
			// selected symbol.
			SupportedSteps = new[] { TutorialStep.PositionIsNowOpen, TutorialStep.NetProfitLossColumn, TutorialStep.TapXToClosePosition };
		}

		/// <summary>
		/// Set once in the constructor and never reassigned.
		/// </summary>
		public IEnumerable<TutorialStep> SupportedSteps { get; }

		/// <summary>
		/// Both the flat and the aggregated views are refreshed so they keep showing the same
		/// symbol.
		/// </summary>
		private void SymbolContextOnValueChanged()
		{
			// Both filters read symbolContext.Value at match time, not at construction. A refresh
			// after switching symbols therefore compares each position against the new symbol's
			// name.
			FilteredPositions.Refresh();
			// The aggregated list gets the same refresh, so the aggregated view never keeps the
			// previous symbol's rows while the flat list shows the new ones.
			FilteredAggregatedPositions.Refresh();
		}

		/// <summary>
		/// Unsubscribes before base disposal, so a symbol change arriving meanwhile cannot refresh
		/// collections that are being torn down.
		/// </summary>
		public override void Dispose()
		{
			// The same method group as in the constructor must be removed. Otherwise the context
			// keeps this instance alive and keeps calling the handler.
			_symbolContext.ValueChanged -= SymbolContextOnValueChanged;

			base.Dispose();
		}
	}
}
