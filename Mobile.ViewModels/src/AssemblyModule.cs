/*
 * Registers view-model services with the container builder passed in. Each generic call names the
 * implementation first and the interface it is resolved through second. Calls are split between
 * RegisterSingleInstance and RegisterInstancePerDependency, so the method chosen for a line sets
 * that service's lifetime. Open generic types are registered by their type definition, so any
 * closed form can be resolved without its own line.
 */
using Core.Binding.Interaction;
using Core.Container.Build;
using Core.Container.Modules;
using Mobile.Domain.Symbols.Quotes.Vwap;
using Mobile.Domain.Trading.Signals.Bbsp;
using Mobile.Domain.Trading.Signals.Common;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Market;
using Mobile.ViewModels.Apps.TradeApp.Watchlist;
using Mobile.ViewModels.Chart.Targets.Bbsp.ChartSheets;
using Mobile.ViewModels.Chart.Targets.Bbsp.ChartSheets.LongShort;
using Mobile.ViewModels.Chart.Targets.Bbsp.ChartSheets.Neutral;
using Mobile.ViewModels.Chart.Targets.Common.Context;
using Mobile.ViewModels.Controls.ColorPicker;
using Mobile.ViewModels.Dialogs.ColorPicker.Standard.Palette;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Orders.Factories;
using Mobile.ViewModels.Orders.Protection;
using Mobile.ViewModels.Settings.AssetsSettings;
using Mobile.ViewModels.Symbols;

namespace Mobile.ViewModels
{
    public class AssemblyModule : IAssemblyModule
    {
        public void RegisterServices(IContainerBuilder builder)
        {
            builder.RegisterSingleInstance<DefaultItemCollectionWrapperFactory, IDefaultItemCollectionWrapperFactory>();
            // Registered with AsSelf and no interface, so consumers must ask for the concrete
            // ResettableViewModelCollection with both type arguments filled in.
            builder.RegisterInstancePerDependencyGeneric(typeof(ResettableViewModelCollection<,>)).AsSelf();
            // An open generic mapping: asking for IUIThreadCollection of any element type yields a
            // UIThreadCollection of that same type.
            builder.RegisterInstancePerDependencyGeneric(typeof(UIThreadCollection<>)).As(typeof(IUIThreadCollection<>));
            builder.RegisterSingleInstance<OrderCommandFactoryProtectionInPrices, IOrderCommandFactory>();
            builder.RegisterInstancePerDependency<AssetClassForSettingsTabFilter, IAssetClassForSettingsTabFilter>();
            builder.RegisterInstancePerDependency<ConvertStakesToVolumeValueSource, IConvertStakesToVolumeValueSource>();
            builder.RegisterInstancePerDependency<ScopeSpotQuotesAutoSubscriber, ISpotQuotesAutoSubscriberPerDependency>();
            builder.RegisterSingleInstance<ColorPaletteProvider, IStandardColorPaletteProvider>();

            builder.RegisterInstancePerDependency<NewPositionPrototype, INewPositionPrototype>();
            builder.RegisterInstancePerDependency<ExistingPositionPrototype, IExistingPositionPrototype>();

            // Each closed SelectedTargetService is its own registration, so the Trading Central
            // and Bbsp target kinds each get a separate instance and never share a selection.
            builder.RegisterSingleInstance<SelectedTargetService<ITradingCentralTarget>, ISelectedTargetService<ITradingCentralTarget>>();
            builder.RegisterSingleInstance<SelectedTargetService<IBbspTarget>, ISelectedTargetService<IBbspTarget>>();

            // The neutral and long/short content view models each need their own registration,
            // because the container resolves every closed generic interface separately.
            builder.RegisterInstancePerDependency<BbspTargetChartSheetViewModelFactory<IBbspNeutralTargetChartSheetContentViewModel>, IBbspTargetChartSheetViewModelFactory<IBbspNeutralTargetChartSheetContentViewModel>>();
            builder.RegisterInstancePerDependency<BbspTargetChartSheetViewModelFactory<IBbspLongShortTargetChartSheetContentViewModel>, IBbspTargetChartSheetViewModelFactory<IBbspLongShortTargetChartSheetContentViewModel>>();

            builder.RegisterInstancePerDependency<ViewInteraction, IViewInteraction>();
        }
    }
}
