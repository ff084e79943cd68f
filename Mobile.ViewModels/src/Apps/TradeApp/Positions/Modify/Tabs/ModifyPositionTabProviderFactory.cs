/*
 * Creates a modify-position tab provider per screen. The singleton keeps what is the same for
 * every screen, the active tab registry, the four tab factories and the device info provider,
 * while Create takes the contexts belonging to one screen and merges both sets into the provider's
 * constructor. The returned provider registers its tabs at once and belongs to the caller, who
 * must Dispose it to unregister and dispose those tabs.
 */
using Core.Container.Attributes;
using Mobile.AlgoModel.Chart;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Context;
using Mobile.Domain.Traders;
using Mobile.ViewModels.Services.Navigation.CloseScreen;
using Mobile.ViewModels.Services.Navigation.Registry;
using Mobile.ViewModels.Symbols.Info;

namespace Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs
{
    /// <summary>
    /// One shared instance, so every provider it creates uses the same registry and tab factories.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IModifyPositionTabProviderFactory))]
    public sealed class ModifyPositionTabProviderFactory : IModifyPositionTabProviderFactory
    {
        private readonly IActiveTabViewModelRegistry _activeTabViewModelRegistry;
        private readonly IModifyPositionChartTabViewModelFactory _chartTabViewModelFactory;
        private readonly IModifyPositionDetailsTabViewModelFactory _detailsTabViewModelFactory;
        /// <summary>
        /// Passed through for the provider to read AppMode; the factory itself does not inspect it.
        /// </summary>
        private readonly IDeviceInfoProvider _deviceInfoProvider;
        private readonly IModifyPositionMainTabViewModelFactory _modifyPositionMainTabViewModelFactory;
        private readonly IModifyPositionProtectTabViewModelFactory _modifyPositionProtectTabViewModelFactory;

        /// <summary>
        /// Only stores dependencies; no provider or tab is created until Create is called.
        /// </summary>
        public ModifyPositionTabProviderFactory(IActiveTabViewModelRegistry activeTabViewModelRegistry,
                                                IModifyPositionMainTabViewModelFactory modifyPositionMainTabViewModelFactory,
                                                IModifyPositionProtectTabViewModelFactory modifyPositionProtectTabViewModelFactory,
                                                IModifyPositionDetailsTabViewModelFactory detailsTabViewModelFactory,
                                                IModifyPositionChartTabViewModelFactory chartTabViewModelFactory,
                                                IDeviceInfoProvider deviceInfoProvider)
        {
            _activeTabViewModelRegistry = activeTabViewModelRegistry;
            _modifyPositionMainTabViewModelFactory = modifyPositionMainTabViewModelFactory;
            _modifyPositionProtectTabViewModelFactory = modifyPositionProtectTabViewModelFactory;
            _detailsTabViewModelFactory = detailsTabViewModelFactory;
            _chartTabViewModelFactory = chartTabViewModelFactory;
            _deviceInfoProvider = deviceInfoProvider;
        }

        /// <summary>
        /// Parameter order here differs from the provider constructor, which takes positionContext
        /// and symbolContext before closeScreenService; the arguments are of distinct interface
        /// types, so swapping two of them will not compile.
        /// </summary>
        public IModifyPositionTabProvider Create(ISizeContext sizeContext,
                                                 IContext<TradeSide> tradeSideContext,
                                                 ICloseScreenService closeScreenService,
                                                 IPositionContext positionContext,
                                                 ISymbolInfoContextViewModel symbolInfoContextViewModel,
                                                 ISymbolContext symbolContext,
                                                 IPositionContextViewModel positionContextViewModel,
                                                 IChartJsonContext localChartContext) =>
            new ModifyPositionTabProvider(sizeContext, tradeSideContext, positionContext, symbolContext,
                                          closeScreenService, positionContextViewModel, _activeTabViewModelRegistry,
                                          _modifyPositionMainTabViewModelFactory,
                                          _modifyPositionProtectTabViewModelFactory, _detailsTabViewModelFactory,
                                          _chartTabViewModelFactory, symbolInfoContextViewModel, _deviceInfoProvider,
                                          localChartContext);
    }
}
