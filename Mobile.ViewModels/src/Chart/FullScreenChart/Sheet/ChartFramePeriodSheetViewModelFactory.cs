/*
 * Creates frame period sheet view models. A single exported instance receives seven shared
 * services once. Each Create call combines them with one chart's chart, frame period and chart
 * JSON contexts into a new ChartFramePeriodSheetViewModel. The factory keeps no reference to what
 * it returns, so disposing each sheet is up to the caller.
 */
using Core.Container;
using Core.Container.Attributes;
using Mobile.AlgoModel.Chart;
using Mobile.Domain.Chart;
using Mobile.Domain.Repositories.Collections.Converting;
using Mobile.Domain.Repositories.Collections.Joint;
using Mobile.ViewModels.Instrumentation.Collections;

namespace Mobile.ViewModels.Chart.FullScreenChart.Sheet
{
    /// <summary>
    /// Exported as a singleton for IChartFramePeriodSheetViewModelFactory, so every sheet it
    /// creates shares the services it stores.
    /// </summary>
    [ExportAttribute(InstanceKind.Singleton, typeof(IChartFramePeriodSheetViewModelFactory))]
    public sealed class ChartFramePeriodSheetViewModelFactory: IChartFramePeriodSheetViewModelFactory
    {
        private readonly IChartFramePeriodFooterViewModelFactory _chartFramePeriodFooterViewModelFactory;
        private readonly IChartFramePeriodItemComparer _chartFramePeriodItemComparer;
        private readonly IFavoriteChartFramePeriodPersistenceService _favoriteChartFramePeriodPersistenceService;
        private readonly IFavoriteChartFramePeriodViewModelFactory _favoriteChartFramePeriodViewModelFactory;
        private readonly IJointRepositoryItemsCollectionFactory _jointRepositoryItemsCollectionFactory;
        private readonly IViewModelCollectionFactory _viewModelCollectionFactory;
        private readonly IConvertedRepositoryItemsCollectionFactory _convertedRepositoryItemsCollectionFactory;

        /// <summary>
        /// Only stores its arguments; nothing is built until Create is called.
        /// </summary>
        public ChartFramePeriodSheetViewModelFactory(IViewModelCollectionFactory viewModelCollectionFactory,
                                                     IFavoriteChartFramePeriodPersistenceService favoriteChartFramePeriodPersistenceService,
                                                     IJointRepositoryItemsCollectionFactory jointRepositoryItemsCollectionFactory,
                                                     IFavoriteChartFramePeriodViewModelFactory favoriteChartFramePeriodViewModelFactory,
                                                     IChartFramePeriodFooterViewModelFactory chartFramePeriodFooterViewModelFactory,
                                                     IChartFramePeriodItemComparer chartFramePeriodItemComparer,
                                                     IConvertedRepositoryItemsCollectionFactory convertedRepositoryItemsCollectionFactory)
        {
            _convertedRepositoryItemsCollectionFactory = convertedRepositoryItemsCollectionFactory;
            _viewModelCollectionFactory = viewModelCollectionFactory;
            _favoriteChartFramePeriodPersistenceService = favoriteChartFramePeriodPersistenceService;
            _jointRepositoryItemsCollectionFactory = jointRepositoryItemsCollectionFactory;
            _favoriteChartFramePeriodViewModelFactory = favoriteChartFramePeriodViewModelFactory;
            _chartFramePeriodFooterViewModelFactory = chartFramePeriodFooterViewModelFactory;
            _chartFramePeriodItemComparer = chartFramePeriodItemComparer;
        }

        /// <summary>
        /// Each call builds a new sheet, so two calls for the same chart give two separate lists
        /// and selections. The arguments are reordered to match the sheet constructor: first the
        /// three contexts, then the collection factory, persistence service, joint factory,
        /// favorite factory, footer factory, comparer and converted collection factory.
        /// </summary>
        public IChartFramePeriodSheetViewModel Create(IThreadSafeChartContext threadSafeChartContext, IChartFramePeriodContext chartFramePeriodContext, IChartJsonContext chartJsonContext)
        {
            return new ChartFramePeriodSheetViewModel(threadSafeChartContext, chartFramePeriodContext, chartJsonContext, _viewModelCollectionFactory,
                                                      _favoriteChartFramePeriodPersistenceService, _jointRepositoryItemsCollectionFactory, _favoriteChartFramePeriodViewModelFactory,
                                                      _chartFramePeriodFooterViewModelFactory, _chartFramePeriodItemComparer, _convertedRepositoryItemsCollectionFactory);
        }
    }
}
