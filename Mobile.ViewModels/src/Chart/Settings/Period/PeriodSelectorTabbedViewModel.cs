/*
 * Drives the period selection screen as a tabbed page keyed by PeriodSelectorTabKind. When
 * constructed, it picks the tab for the current chart period, tells the full-screen chart screens
 * service that it opened, and creates its close service. During async initialization it makes that
 * tab the desired one, lets the base initialize, then builds the tab collection and adds its tabs.
 * Dispose reports the screen closed and disposes the collection before the base.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Container;
using Core.Tools.Cancellation;
using Core.Tools.Threading;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.FluidOnBoardingRibbon;
using Mobile.ViewModels.Services.Analytic;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Services.Navigation.CloseScreen;
using Mobile.LocalizedStrings;
using Mobile.AlgoModel.Chart;
using Mobile.Domain.Async;
using Mobile.Domain.ChartFrames;
using Mobile.ViewModels.Chart.Commands;
using Mobile.ViewModels.Services.Application;
using Mobile.ViewModels.Validation;
using Mobile.Domain.Localization;

namespace Mobile.ViewModels.Chart.Settings.Period
{
    /// <summary>
    /// The container creates a new instance for each dependency, so every opened screen has its own
    /// tabs and close service.
    /// </summary>
    [Export(InstanceKind.FactoryInstancePerDependency, typeof(IPeriodSelectorTabbedViewModel))]
    public sealed class PeriodSelectorTabbedViewModel : TabbedPageViewModel<PeriodSelectorTabKind>, IPeriodSelectorTabbedViewModel
    {
        private readonly IChartFramePeriodContext _chartFramePeriodContext;
        private readonly IChartJsonContext _chartJsonContext;
        private readonly ICloseScreenService _closeScreenService;
        private readonly IOpenedFromFullScreenChartScreensService _openedFromFullScreenChartScreensService;
        private readonly IPeriodSelectorTabCollectionFactory _periodSelectorTabCollectionFactory;

        /// <summary>
        /// This is fixed at construction. Later period changes do not change which tab opens first.
        /// </summary>
        private readonly PeriodSelectorTabKind _selectedTabKind;
        /// <summary>
        /// This stays null until InitializeAsync creates it.
        /// </summary>
        private IPeriodSelectorTabCollection _periodSelectorTabCollection;

        public PeriodSelectorTabbedViewModel(IChartFramePeriodContext chartFramePeriodContext,
                                             IChartJsonContext chartJsonContext,
                                             IPeriodSelectorTabCollectionFactory periodSelectorTabCollectionFactory,
                                             IMainThreadDispatcher mainThreadDispatcher,
                                             IPrivateCancellationTokenFactory privateCancellationTokenFactory,
                                             IFactory<IFluidOnBoardingRibbonViewModel> fluidOnBoardingRibbonViewModelFactory,
                                             IScreenAnalyticService screenAnalyticService,
                                             ICloseScreenServiceFactory closeScreenServiceFactory,
                                             IOpenedFromFullScreenChartScreensService openedFromFullScreenChartScreensService,
                                             ICurrentCultureService currentCultureService,
                                             IValidationAdapterFactory validationAdapterFactory)
            : base(mainThreadDispatcher,
                   privateCancellationTokenFactory,
                   fluidOnBoardingRibbonViewModelFactory,
                   screenAnalyticService,
                   currentCultureService,
                   validationAdapterFactory)
        {
            _periodSelectorTabCollectionFactory = periodSelectorTabCollectionFactory;
            _chartFramePeriodContext = chartFramePeriodContext;
            _chartJsonContext = chartJsonContext;
            _openedFromFullScreenChartScreensService = openedFromFullScreenChartScreensService;
            // A Heikin-Ashi period opens the standard tab; any other period opens the tab that
            // ToTabKind gives for it.
            _selectedTabKind = chartFramePeriodContext.ChartFramePeriod is HeikinAshiTimeFramePeriod ? PeriodSelectorTabKind.Standard : chartFramePeriodContext.ChartFramePeriod.ToTabKind();

            _openedFromFullScreenChartScreensService.NotifyScreenOpened(this);
            // This close service is given to every tab through the collection, so selecting an
            // item can close this screen.
            _closeScreenService = closeScreenServiceFactory.CreateAndInitializeCloseScreenService(this);
        }

        public override string Title => MobileStrings.SelectTimeFrameDialog_SelectPeriod;

        protected override async Task InitializeAsync(TabbedViewModelInitParameters<PeriodSelectorTabKind> parameters, IPublicCancellationToken cancellationToken)
        {
            // This replaces any desired tab the caller set before the base reads the parameters.
            parameters.DesiredTabKind = _selectedTabKind;
            await base.InitializeAsync(parameters, cancellationToken);

            // The collection is built only after the base has initialized, and its tabs build
            // their items straight away.
            _periodSelectorTabCollection = _periodSelectorTabCollectionFactory.Create(_closeScreenService, _chartFramePeriodContext, _chartJsonContext);

            AddTabs(_periodSelectorTabCollection.AvailableTabs);
        }

        public override void Dispose()
        {
            _openedFromFullScreenChartScreensService.NotifyScreenClosed(this);
            // The null-conditional call covers a Dispose that runs before InitializeAsync has
            // created the collection.
            _periodSelectorTabCollection?.Dispose();
            base.Dispose();
        }

        /// <summary>
        /// Maps the standard, tick, Renko and range kinds to their tab view model interfaces for
        /// the base page.
        /// </summary>
        protected override Dictionary<PeriodSelectorTabKind, Type> TabKindToViewModelTypeDictionary { get; } = new Dictionary<PeriodSelectorTabKind, Type>
        {
            [PeriodSelectorTabKind.Standard] = typeof(IPeriodSelectorStandardTabViewModel),
            [PeriodSelectorTabKind.Tick] = typeof(IPeriodSelectorTickTabViewModel),
            [PeriodSelectorTabKind.Renko] = typeof(IPeriodSelectorRenkoTabViewModel),
            [PeriodSelectorTabKind.Range] = typeof(IPeriodSelectorRangeTabViewModel)
        };
    }
}
