/*
 * Builds the tab view models for the modify-position screen and owns their lifetime. The
 * constructor stores the shared screen contexts, picks a tab set from the device's AppMode and
 * registers every tab with the active tab registry; Dispose hands the same array back to the
 * registry to unregister and dispose. All tabs receive the same position, symbol and position view
 * model contexts, so they present one position, and since tabs are created only in the
 * constructor, their set and order stay fixed for the provider's lifetime.
 */
using Mobile.AlgoModel.Chart;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Context;
using Mobile.Domain.Traders;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Extensions;
using Mobile.ViewModels.Services.Navigation.CloseScreen;
using Mobile.ViewModels.Services.Navigation.Registry;
using Mobile.ViewModels.Symbols.Info;

namespace Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs
{
    public sealed class ModifyPositionTabProvider : IModifyPositionTabProvider
    {
        private readonly IActiveTabViewModelRegistry _activeTabViewModelRegistry;
        private readonly IModifyPositionChartTabViewModelFactory _chartTabViewModelFactory;
        private readonly IModifyPositionDetailsTabViewModelFactory _detailsTabViewModelFactory;
        private readonly IChartJsonContext _localChartContext;
        private readonly IModifyPositionMainTabViewModelFactory _mainTabViewModelFactory;
        private readonly IModifyPositionProtectTabViewModelFactory _modifyPositionProtectTabViewModelFactory;
        private readonly IPositionContext _positionContext;
        private readonly IPositionContextViewModel _positionContextViewModel;
        private readonly ISizeContext _sizeContext;
        private readonly ISymbolContext _symbolContext;
        private readonly ISymbolInfoContextViewModel _symbolInfoContextViewModel;
        private readonly IContext<TradeSide> _tradeSideContext;

        /// <summary>
        /// closeScreenService and deviceInfoProvider are used only during construction and are not
        /// kept in fields.
        /// </summary>
        public ModifyPositionTabProvider(ISizeContext sizeContext,
                                         IContext<TradeSide> tradeSideContext,
                                         IPositionContext positionContext,
                                         ISymbolContext symbolContext,
                                         ICloseScreenService closeScreenService,
                                         IPositionContextViewModel positionContextViewModel,
                                         IActiveTabViewModelRegistry activeTabViewModelRegistry,
                                         IModifyPositionMainTabViewModelFactory mainTabViewModelFactory,
                                         IModifyPositionProtectTabViewModelFactory modifyPositionProtectTabViewModelFactory,
                                         IModifyPositionDetailsTabViewModelFactory detailsTabViewModelFactory,
                                         IModifyPositionChartTabViewModelFactory chartTabViewModelFactory,
                                         ISymbolInfoContextViewModel symbolInfoContextViewModel,
                                         IDeviceInfoProvider deviceInfoProvider,
                                         IChartJsonContext localChartContext)
        {
            _sizeContext = sizeContext;
            _tradeSideContext = tradeSideContext;
            _positionContext = positionContext;
            _symbolContext = symbolContext;
            _positionContextViewModel = positionContextViewModel;
            _symbolInfoContextViewModel = symbolInfoContextViewModel;
            _localChartContext = localChartContext;

            _activeTabViewModelRegistry = activeTabViewModelRegistry;
            _mainTabViewModelFactory = mainTabViewModelFactory;
            _modifyPositionProtectTabViewModelFactory = modifyPositionProtectTabViewModelFactory;
            _detailsTabViewModelFactory = detailsTabViewModelFactory;
            _chartTabViewModelFactory = chartTabViewModelFactory;
            // Any AppMode other than Tablet gets the phone set, which includes the chart tab;
            // AppMode is read once, so a later mode change does not rebuild Tabs.
            Tabs = deviceInfoProvider.AppMode == AppMode.Tablet
                ? CreateTabsForTabletMode(closeScreenService)
                : CreateTabsForPhoneMode(closeScreenService);

            // Registration must follow the assignment of Tabs, because both the registry and
            // Dispose work from this same array.
            _activeTabViewModelRegistry.RegisterAll(Tabs);
        }

        public ITabViewModel[] Tabs { get; }

        public void Dispose()
        {
            // The registry both unregisters and disposes the tabs, so this provider does not
            // dispose them itself.
            _activeTabViewModelRegistry.UnregisterAndDisposeAll(Tabs);
        }

        /// <summary>
        /// Tablet mode gets three tabs, main, protect and details, and no chart tab, so
        /// _localChartContext goes unused here.
        /// </summary>
        private ITabViewModel[] CreateTabsForTabletMode(ICloseScreenService closeScreenService)
        {
            // Only the main tab receives the size context, and the main and protect tabs are built
            // with the same arguments in both modes.
            ITabViewModel[] result =
            {
                _mainTabViewModelFactory.Create(_positionContext, _symbolContext, _sizeContext, _tradeSideContext,
                                                closeScreenService, _symbolInfoContextViewModel,
                                                _positionContextViewModel),
                _modifyPositionProtectTabViewModelFactory.Create(closeScreenService, _positionContext,
                                                                 _tradeSideContext,
                                                                 _symbolContext, _symbolInfoContextViewModel,
                                                                 _positionContextViewModel),
                _detailsTabViewModelFactory.Create(_positionContext, _positionContextViewModel)
            };

            return result;
        }

        /// <summary>
        /// Phone mode gets four tabs in this order: main, protect, chart, details; the chart tab is
        /// the only one given the local chart context.
        /// </summary>
        private ITabViewModel[] CreateTabsForPhoneMode(ICloseScreenService closeScreenService)
        {
            ITabViewModel[] result =
            {
                _mainTabViewModelFactory.Create(_positionContext, _symbolContext, _sizeContext, _tradeSideContext,
                                                closeScreenService, _symbolInfoContextViewModel,
                                                _positionContextViewModel),
                _modifyPositionProtectTabViewModelFactory.Create(closeScreenService, _positionContext, _tradeSideContext,
                                                                 _symbolContext,
                                                                 _symbolInfoContextViewModel,
                                                                 _positionContextViewModel),
                _chartTabViewModelFactory.Create(_localChartContext, _symbolContext, _positionContext,
                                                 _positionContextViewModel),
                _detailsTabViewModelFactory.Create(_positionContext, _positionContextViewModel)
            };

            return result;
        }
    }
}
