/*
 * Builds the list for the frame period sheet. The saved favorite chart frame periods are exposed
 * as objects and joined with a one-item collection that holds a plain object. The sorted view
 * model collection then turns each ChartFramePeriod into a favorite view model and every other
 * item into a footer view model, and the injected comparer sets their order. The selected item
 * starts as the first favorite view model that reports IsSelected. The view reads the list through
 * a UI thread wrapper, and Dispose releases that wrapper first and the favorites source last.
 */
using System.Linq;
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Threading;
using Mobile.AlgoModel.Chart;
using Mobile.Domain.Chart;
using Mobile.Domain.Repositories.Collections;
using Mobile.Domain.Repositories.Collections.Converting;
using Mobile.Domain.Repositories.Collections.Joint;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Instrumentation.Collections.Sorting;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.Domain.ChartFrames;

namespace Mobile.ViewModels.Chart.FullScreenChart.Sheet
{
    public sealed class ChartFramePeriodSheetViewModel : ViewModel, IChartFramePeriodSheetViewModel
    {
        /// <summary>
        /// Created and owned here. It combines _favoriteItems with the one plain object that
        /// becomes the footer, and the sorted view model collection reads from it.
        /// </summary>
        private readonly IJointRepositoryItemsCollection<object> _jointCollection;
        private readonly IDisposableRepositoryItems<object> _favoriteItems;
        private readonly IMobileThreadSafeField<IViewModel> _selectedItemViewModelField;

        public ChartFramePeriodSheetViewModel(
            IThreadSafeChartContext threadSafeChartContext,
            IChartFramePeriodContext chartFramePeriodContext,
            IChartJsonContext chartJsonContext,
            IViewModelCollectionFactory viewModelCollectionFactory,
            IFavoriteChartFramePeriodPersistenceService favoriteChartFramePeriodPersistenceService,
            IJointRepositoryItemsCollectionFactory jointRepositoryItemsCollectionFactory,
            IFavoriteChartFramePeriodViewModelFactory favoriteChartFramePeriodViewModelFactory,
            IChartFramePeriodFooterViewModelFactory chartFramePeriodFooterViewModelFactory,
            IChartFramePeriodItemComparer chartFramePeriodItemComparer,
            IConvertedRepositoryItemsCollectionFactory convertedRepositoryItemsCollectionFactory)
        {
            // The converter returns each ChartFramePeriod unchanged. The collection is typed as
            // object, but the item selector below can still match each item by its type.
            _favoriteItems = convertedRepositoryItemsCollectionFactory.Create(favoriteChartFramePeriodPersistenceService.Items, new ToObjectConverter());
            // The second source holds a single new object. Because it is not a ChartFramePeriod,
            // the selector maps it to a footer view model.
            _jointCollection = jointRepositoryItemsCollectionFactory.Create<object>(_favoriteItems,
                                                                                    new RepositoryItemsCollection<object>(new[] { new object() }, ThreadKind.Any));

            ISortedViewModelCollection<IChartFramePeriodViewModelBase> itemsCollection = viewModelCollectionFactory.CreateSorted(
                _jointCollection,
                item => item is ChartFramePeriod chartFramePeriod ? favoriteChartFramePeriodViewModelFactory.Create(chartFramePeriod, threadSafeChartContext, chartFramePeriodContext)
                                                                  : (IChartFramePeriodViewModelBase) chartFramePeriodFooterViewModelFactory.Create(threadSafeChartContext, chartFramePeriodContext, chartJsonContext),
                chartFramePeriodItemComparer);

            // The field starts as null when there are no favorites or none of them reports
            // IsSelected.
            _selectedItemViewModelField = MobileThreadSafeFields.CreateMutable<IViewModel>(this, itemsCollection.OfType<IFavoriteChartFramePeriodViewModel>().FirstOrDefault(i => i.IsSelected));
            Items = itemsCollection.AsUIThreadCollection();
        }

        public UIThreadCollection<IChartFramePeriodViewModelBase> Items { get; }

        public IViewModel? SelectedItem
        {
            get => _selectedItemViewModelField.Get();
            set => _selectedItemViewModelField.Set(value);
        }

        #region IDisposable

        /// <summary>
        /// The wrappers are disposed before the collections they read from, and the converted
        /// favorites this class created go last. The persistence service's own Items are not
        /// disposed here.
        /// </summary>
        public void Dispose()
        {
            Items.Dispose();
            _selectedItemViewModelField.Dispose();
            _jointCollection.Dispose();
            _favoriteItems.Dispose();
        }

        #endregion

        private sealed class ToObjectConverter : IRepositoryItemsConverter<ChartFramePeriod, object>
        {
            public object Convert(ChartFramePeriod item) => item;
        }
    }
}
