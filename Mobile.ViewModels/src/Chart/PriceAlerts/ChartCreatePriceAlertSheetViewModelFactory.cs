/*
 * Container-registered factory that builds ChartCreatePriceAlertSheetViewModel. It combines the
 * alert service, command factory and condition source factory it receives once with the chart
 * context, symbol context and drawing repository passed to each Create call.
 */
using Core.Container.Attributes;
using Mobile.Domain.CId.EmailAlerts;
using Mobile.Domain.Context;
using Mobile.Domain.Drawings;
using Mobile.ViewModels.Chart.FullScreenChart;
using Mobile.ViewModels.Commands.Async.Factories;

namespace Mobile.ViewModels.Chart.PriceAlerts
{
    [Export(InstanceKind.PerDependency, typeof(IChartCreatePriceAlertSheetViewModelFactory))]
    public class ChartCreatePriceAlertSheetViewModelFactory: IChartCreatePriceAlertSheetViewModelFactory
    {
        public ChartCreatePriceAlertSheetViewModelFactory(IPriceAlertService priceAlertService, IAsyncMobileRelayCommandFactory asyncMobileRelayCommandFactory,
            ICreatePriceAlertConditionValueSourceFactory createPriceAlertConditionValueSourceFactory)
        {
            _priceAlertService = priceAlertService;
            _asyncMobileRelayCommandFactory = asyncMobileRelayCommandFactory;
            _createPriceAlertConditionValueSourceFactory = createPriceAlertConditionValueSourceFactory;
        }

        /// <summary>
        /// Every call returns a new view model. That view model subscribes to events of the passed
        /// contexts when it is built, and only its Dispose removes those handlers.
        /// </summary>
        public IChartCreatePriceAlertSheetViewModel Create(IThreadSafeChartContext threadSafeChartContext, ISymbolContext symbolContext, IMainThreadDrawingRepository mainThreadDrawingRepository)
        {
            return new ChartCreatePriceAlertSheetViewModel(_priceAlertService, threadSafeChartContext, symbolContext, mainThreadDrawingRepository, _asyncMobileRelayCommandFactory, _createPriceAlertConditionValueSourceFactory);
        }

        private readonly IAsyncMobileRelayCommandFactory _asyncMobileRelayCommandFactory;
        private readonly ICreatePriceAlertConditionValueSourceFactory _createPriceAlertConditionValueSourceFactory;
        private readonly IPriceAlertService _priceAlertService;
    }
}
