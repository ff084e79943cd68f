/*
 * Hosts the tabbed screen for changing one open position. It loads the position by id, builds the
 * symbol, size and trade-side contexts around it, then asks a tab provider for the tab view models
 * and adds them. InitializeAsync drives this sequence; if no position exists for the id, the
 * screen closes itself before any tab is created. The title reads the position through a watcher,
 * and the screen closes when the symbol watcher reports the item as not found. The screen
 * registers itself per position id, and also with the full-screen chart service when opened from
 * there; Dispose undoes both and disposes the contexts it created.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Core.Tools.Threading;
using Mobile.AlgoModel.Chart;
using Mobile.Domain;
using Mobile.Domain.Async;
using Mobile.Domain.Context;
using Mobile.Domain.Extensions;
using Mobile.Domain.Localization;
using Mobile.Domain.Sizes;
using Mobile.Domain.Trading.Positions;
using Mobile.Domain.Traders;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.FluidOnBoardingRibbon;
using Mobile.ViewModels.Instrumentation.ContextWatcher;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Localization;
using Mobile.ViewModels.Services.Analytic;
using Mobile.ViewModels.Services.Application;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Services.Navigation.BackStack;
using Mobile.ViewModels.Services.Navigation.CloseScreen;
using Mobile.ViewModels.Symbols.Info;
using Mobile.ViewModels.Symbols.Trade;
using IContextFactory = Mobile.ViewModels.Symbols.Trade.IContextFactory;
using Mobile.ViewModels.Symbols.Watcher;
using Mobile.ViewModels.Validation;
using MobileStrings = Mobile.LocalizedStrings.MobileStrings;

namespace Mobile.ViewModels.Apps.TradeApp.Positions.Modify
{
	/// <summary>
	/// Exported as a prototype under the "ModifyPosition" key; each instance holds the state of one
	/// screen and one position.
	/// </summary>
	[Export(InstanceKind.Prototype, "ModifyPosition", typeof(ModifyPositionTabbedViewModel))]
	public sealed class ModifyPositionTabbedViewModel : TabbedPageViewModel<ModifyPositionTabbedViewModelParameters,
			ModifyPositionTabs>, IModifyPositionTabbedViewModel
	{
		private readonly ICloseScreenServiceFactory _closeScreenServiceFactory;
		private readonly INavigationService _navigationService;
		private readonly IOpenedFromFullScreenChartScreensService _openedFromFullScreenChartScreensService;
		private readonly IFullScreenViewModelForOnePositionRegistrator _fullScreenViewModelForOnePositionRegistrator;
		private readonly IPositionContextViewModelFactory _positionContextViewModelFactory;
		private readonly IContextFactory _contextFactory;
		private readonly ISymbolContextFactoryWithoutLifetimeScope _symbolContextFactoryWithoutLifetimeScope;
		private readonly IFactory<ISizeContext, ISymbolContext, IUISizeValueContextService> _uiSizeValueContextServiceFactory;
		private readonly IPositionRepositoryContextFactory _positionRepositoryContextFactory;
		private readonly IRepositoryContextWatcherFactory _repositoryContextWatcherFactory;
		private readonly IModifyPositionTabProviderFactory _modifyPositionTabProviderFactory;
		private readonly IFactory<ISymbolContext, ISymbolInfoContextViewModel> _symbolInfoContextViewModelFactory;
		private readonly ISymbolContextWatcherFactory _symbolContextWatcherFactory;
		/// <summary>
		/// The title text lives in a thread-safe field created with this view model as owner;
		/// SetTitle fills it and Dispose disposes it.
		/// </summary>
		private readonly IMobileThreadSafeField<string> _title;
		private readonly IChartRepository _chartRepository;
		/// <summary>
		/// Kept from the parameters so that Dispose sends NotifyScreenClosed only when
		/// InitializeAsync sent NotifyScreenOpened.
		/// </summary>
		private bool _isOpenedFromFullScreenChart;
		private IModifyPositionTabProvider _modifyPositionTabProvider;
		private IPositionContext _positionContext;
		private IPositionContextViewModel _positionContextViewModel;
		private IRepositoryContextWatcher<IPosition> _positionContextWatcher;
		/// <summary>
		/// Stays null until InitializeContexts has found the position; Dispose uses this to decide
		/// whether a registry entry must be removed.
		/// </summary>
		private long? _positionId;
		private ISizeContext _sizeContext;
		private ISymbolContext _symbolContext;
		private IRepositoryContextWatcher<Mobile.Domain.Symbols.ISymbol> _symbolContextWatcher;
		private ISymbolInfoContextViewModel _symbolInfoContextViewModel;
		private IContext<TradeSide> _tradeSideContext;
		private IUISizeValueContextService _uiSizeValueContextService;

		public ModifyPositionTabbedViewModel(
			ICloseScreenServiceFactory closeScreenServiceFactory,
			INavigationService navigationService,
			IMainThreadDispatcher mainThreadDispatcher,
			IPrivateCancellationTokenFactory privateCancellationTokenFactory,
			IFactory<IFluidOnBoardingRibbonViewModel> fluidOnBoardingRibbonViewModelFactory,
			IScreenAnalyticService screenAnalyticService,
			IOpenedFromFullScreenChartScreensService openedFromFullScreenChartScreensService,
			ICurrentCultureService currentCultureService,
			IFullScreenViewModelForOnePositionRegistrator fullScreenViewModelForOnePositionRegistrator,
			IPositionContextViewModelFactory positionContextViewModelFactory,
			IContextFactory contextFactory,
			ISymbolContextFactoryWithoutLifetimeScope symbolContextFactoryWithoutLifetimeScope,
			IFactory<ISizeContext, ISymbolContext, IUISizeValueContextService> uiSizeValueContextServiceFactory,
			IPositionRepositoryContextFactory positionRepositoryContextFactory,
			IRepositoryContextWatcherFactory repositoryContextWatcherFactory,
			IModifyPositionTabProviderFactory modifyPositionTabProviderFactory,
			IFactory<ISymbolContext, ISymbolInfoContextViewModel> symbolInfoContextViewModelFactory,
			ISymbolContextWatcherFactory symbolContextWatcherFactory,
			IValidationAdapterFactory validationAdapterFactory,
			IChartRepository chartRepository)
			: base(mainThreadDispatcher, privateCancellationTokenFactory, fluidOnBoardingRibbonViewModelFactory, screenAnalyticService, currentCultureService, validationAdapterFactory)
		{
			_closeScreenServiceFactory = closeScreenServiceFactory;
			_navigationService = navigationService;
			_openedFromFullScreenChartScreensService = openedFromFullScreenChartScreensService;
			_fullScreenViewModelForOnePositionRegistrator = fullScreenViewModelForOnePositionRegistrator;
			_positionContextViewModelFactory = positionContextViewModelFactory;
			_contextFactory = contextFactory;
			_symbolContextFactoryWithoutLifetimeScope = symbolContextFactoryWithoutLifetimeScope;
			_uiSizeValueContextServiceFactory = uiSizeValueContextServiceFactory;
			_positionRepositoryContextFactory = positionRepositoryContextFactory;
			_repositoryContextWatcherFactory = repositoryContextWatcherFactory;
			_modifyPositionTabProviderFactory = modifyPositionTabProviderFactory;
			_symbolInfoContextViewModelFactory = symbolInfoContextViewModelFactory;
			_symbolContextWatcherFactory = symbolContextWatcherFactory;
			_chartRepository = chartRepository;

			_title = MobileThreadSafeFields.CreateMutable<string>(this);
		}

		/// <summary>
		/// Builds a new map on each read, pairing each of the four tab kinds with its view model
		/// interface type.
		/// </summary>
		protected override Dictionary<ModifyPositionTabs, Type> TabKindToViewModelTypeDictionary
		{
			get
			{
				return new Dictionary<ModifyPositionTabs, Type>
				{
					[ModifyPositionTabs.Modify] = typeof(IModifyPositionMainTabViewModel),
					[ModifyPositionTabs.Protect] = typeof(IModifyPositionProtectTabViewModel),
					[ModifyPositionTabs.Chart] = typeof(IModifyPositionChartTabViewModel),
					[ModifyPositionTabs.Details] = typeof(IModifyPositionDetailsTabViewModel)
				};
			}
		}

		/// <summary>
		/// Reads the latest value through the position watcher, so it can only be used after
		/// InitializeContexts has returned true.
		/// </summary>
		private IPosition Position => _positionContextWatcher.Context.Value;

		public override string Title => _title.Get();

		public IPositionContextViewModel PositionViewModel
		{
			get => _positionContextViewModel;
			// Identical references are skipped, so PositionViewModel raises no redundant
			// PropertyChanged.
			private set
			{
				if (value == _positionContextViewModel)
					return;

				_positionContextViewModel = value;

				RaisePropertyChanged(nameof(PositionViewModel));
			}
		}

		private void CloseScreen()
		{
			// Used both when loading fails and when the symbol is not found; the navigation
			// service is asked to dispose and close this screen.
			_navigationService.TryDisposeAndClose(this);
		}

		protected override async Task InitializeAsync(ModifyPositionTabbedViewModelParameters parameters, IPublicCancellationToken cancellationToken)
		{
			await base.InitializeAsync(parameters, cancellationToken);

			_isOpenedFromFullScreenChart = parameters.IsOpenedFromFullScreenChart;

			if (_isOpenedFromFullScreenChart)
			{
				_openedFromFullScreenChartScreensService.NotifyScreenOpened(this);
			}

			// Created before the contexts because the same close service is handed to the tab
			// provider further down.
			var closeScreenService = _closeScreenServiceFactory.CreateAndInitializeCloseScreenService(this);

			// Waits for the chart repository because its LocalChartContext is passed to the tab
			// provider.
			await _chartRepository.ReadyAsync(cancellationToken);

			// A false result means no position exists for the requested id; the screen closes, and
			// no tabs, symbol info or title are created.
			if (!await InitializeContexts(parameters, cancellationToken))
			{
				CloseScreen();
				return;
			}

			_symbolInfoContextViewModel = _symbolInfoContextViewModelFactory.Create(_symbolContext);
			PositionViewModel = _positionContextViewModelFactory.Create(_positionContext.NotNull());
			// SetTitle needs the watcher and the size value service from InitializeContexts, so it
			// runs only after that step succeeded.
			SetTitle();

			_modifyPositionTabProvider = _modifyPositionTabProviderFactory.Create(
				_sizeContext,
				_tradeSideContext,
				closeScreenService,
				_positionContext,
				_symbolInfoContextViewModel,
				_symbolContext,
				_positionContextViewModel,
				_chartRepository.LocalChartContext);

			var tabViewModels = _modifyPositionTabProvider.Tabs;

			AddTabs(tabViewModels);

			// Single requires exactly one details tab among the provider's tabs and throws
			// otherwise; only that tab is initialized and awaited here, after all tabs have been
			// added.
			await tabViewModels
				.OfType<IModifyPositionDetailsTabViewModel>()
				.Single()
				.InitializeAsync(cancellationToken);
		}

		private void SetTitle()
		{
			// Fills the localized template with three arguments in this order: the position id,
			// the symbol name, and the size value in the current UI size kind, so they map to
			// placeholders 0, 1 and 2.
			_title.Set(string.Format(MobileStrings.PID0_1_2, Position.Id, Position.SymbolName, _uiSizeValueContextService.Value), nameof(Title));
		}

		/// <summary>
		/// Creates the per-position contexts in dependency order: the position context, its
		/// watcher, a symbol context from the position's symbol, the symbol watcher, the size and
		/// trade-side contexts, and last the size value service, which needs both the size and
		/// symbol contexts. Returns false only when the repository gives no context for the id.
		/// </summary>
		private async Task<bool> InitializeContexts(ModifyPositionTabbedViewModelParameters parameters, IPublicCancellationToken cancellationToken)
		{
			_positionContext = await _positionRepositoryContextFactory.CreateAsync(parameters.PositionId, cancellationToken);

			if(_positionContext == null)
				return false;

			// Later reads of the position in this class, including the Position property, go
			// through this watcher's context.
			_positionContextWatcher = _repositoryContextWatcherFactory.CreateForPosition(_positionContext);
			var position = _positionContextWatcher.Context.Value;
			_symbolContext = _symbolContextFactoryWithoutLifetimeScope.CreateForSymbol(position.Symbol);

			_symbolContextWatcher = _symbolContextWatcherFactory.Create(_symbolContext);
			// A missing symbol closes the screen; Dispose detaches this handler.
			_symbolContextWatcher.ItemNotFound += OnSymbolNotFound;

			// The initial size and trade side come from the position as it is at load time, with
			// the size placed in the Primary default order size group.
			_sizeContext = _contextFactory.CreateSizeContext(position.Size, DefaultOrderSizeGroup.Primary);
			_tradeSideContext = _contextFactory.CreateTradeSideContext(position.TradeSide);

			_uiSizeValueContextService = _uiSizeValueContextServiceFactory.Create(_sizeContext, _symbolContext);

			// Assigned only at the end, once every context exists, so Dispose removes a registry
			// entry only for a screen that actually added one.
			_positionId = parameters.PositionId;
			_fullScreenViewModelForOnePositionRegistrator.Add(_positionId.Value, this);

			return true;
		}

		private void OnSymbolNotFound()
		{
			CloseScreen();
		}

		public override void Dispose()
		{
			// Mirrors the NotifyScreenOpened call at the start of InitializeAsync.
			if (_isOpenedFromFullScreenChart)
			{
				_openedFromFullScreenChartScreensService.NotifyScreenClosed(this);
			}

			base.Dispose();

			_title.Dispose();

			// These calls are null-conditional because initialization may have stopped before the
			// objects were created, for example when no position was found.
			_uiSizeValueContextService?.Dispose();
			_symbolInfoContextViewModel?.Dispose();
			_positionContext?.Dispose();
			_positionContextWatcher?.Dispose();
			_symbolContextWatcher?.Dispose();
			_positionContextViewModel?.Dispose();
			_modifyPositionTabProvider?.Dispose();

			// The handler detach and the registry removal also run when initialization stopped
			// after the contexts were created, so the registry keeps no disposed screen.
			if (_symbolContextWatcher != null) 
			{
				_symbolContextWatcher.ItemNotFound -= OnSymbolNotFound;
			}

			if(_positionId != null)
				_fullScreenViewModelForOnePositionRegistrator.Remove(_positionId.Value, this);
		}
	}
}
