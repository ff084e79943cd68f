/*
 * Keeps an observable list of market depth rows for one symbol in step with the market depth
 * repository. The constructor subscribes to the repository's readiness change and runs RefreshData
 * at once. While the repository is ready, RefreshData fetches the ask and bid depth models once,
 * subscribes to their update and clear events, sorts their items, and hands them to the
 * size-adjust and update services that reshape and fill the list. When the repository is not
 * ready, the models are unsubscribed and dropped and every row is disposed and removed. The view
 * reads the list through a UI-thread wrapper.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Core.Tools.Threading;
using Core.Tools.Threading.Asserts;
using Mobile.Domain.Symbols;
using Mobile.Domain.Symbols.MarketDepth;
using Mobile.ViewModels.Apps.TradeApp.MarketDepth.Services;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Instrumentation.Threading;

namespace Mobile.ViewModels.Apps.TradeApp.MarketDepth
{
    [Export(InstanceKind.Transient, typeof(IMarketDepthItemsCollectionViewModel))]
    public sealed class MarketDepthItemsCollectionViewModel :
        ViewModel, IMarketDepthItemsCollectionViewModel
    {
        /// <summary>
        /// When set, this is the row count requested on every refresh regardless of how many price
        /// levels exist; when null, the count follows the deeper side of the book.
        /// </summary>
        private readonly int? _fixedNumberOfRows;
        private readonly IMobileThreadSafeField<bool> _isEmpty;
        private readonly IMarketDepthCollectionSizeAdjustService _marketDepthCollectionSizeAdjustService;
        private readonly IMarketDepthCollectionUpdateService _marketDepthCollectionUpdateService;
        private readonly IMarketDepthRepository _marketDepthRepository;
        private readonly ISymbol _symbolModel;
        private readonly UIThreadCollection<IMarketDepthItemViewModel> _uiThreadCollection;
        private readonly ObservableCollection<IMarketDepthItemViewModel> _observableCollection =
            new ObservableCollection<IMarketDepthItemViewModel>();
        /// <summary>
        /// Both models are null until the repository is first ready and again after each clean; a
        /// null on either one tells RecalculateMarketDepthCollection to fetch and subscribe.
        /// </summary>
        private IMarketDepthModel _askMarketDepthModel;
        private IMarketDepthModel _bidMarketDepthModel;

        public MarketDepthItemsCollectionViewModel(ISymbol symbolModel,
            IMarketDepthRepository marketDepthRepository,
            IMarketDepthCollectionSizeAdjustService marketDepthCollectionSizeAdjustService,
            IMarketDepthCollectionUpdateService marketDepthCollectionUpdateService,
            int? fixedNumberOfRows = null)
        {
            // The constructor, RefreshData and Dispose assert the main thread, since the
            // observable list is changed directly here.
            ThreadAssert.IsMain();
            _symbolModel = symbolModel;
            _marketDepthRepository = marketDepthRepository;
            _marketDepthCollectionSizeAdjustService = marketDepthCollectionSizeAdjustService;
            _marketDepthCollectionUpdateService = marketDepthCollectionUpdateService;
            _fixedNumberOfRows = fixedNumberOfRows;

            _uiThreadCollection = _observableCollection.AsUIThreadCollection();
            // Starts as true so the view shows an empty state until data arrives.
            _isEmpty = MobileThreadSafeFields.CreateMutable(this, true);

            _marketDepthRepository.IsReadyChanged += RefreshData;
            // Running once right away lets a repository that is already ready fill the list
            // without waiting for an event.
            RefreshData();
        }

        public IUIThreadCollection<IMarketDepthItemViewModel> UIThreadCollection => _uiThreadCollection;

        public bool IsEmpty
        {
            get => _isEmpty.Get();
            private set => _isEmpty.Set(value);
        }

        private void RefreshData()
        {
            ThreadAssert.IsMain();

            if (_marketDepthRepository.IsReady)
            {
                RecalculateMarketDepthCollection();
            }
            else
            {
                CleanMarketDepthCollection();
                IsEmpty = true;
            }
        }

        private void RecalculateMarketDepthCollection()
        {
            // Fetching only when a model is missing means later refreshes reuse the subscribed
            // models instead of adding more handlers to them.
            if (_askMarketDepthModel == null || _bidMarketDepthModel == null)
            {
                _askMarketDepthModel = _marketDepthRepository.GetMarketDepthForSymbol(_symbolModel, MarketDepthQuoteType.Ask);
                _bidMarketDepthModel = _marketDepthRepository.GetMarketDepthForSymbol(_symbolModel, MarketDepthQuoteType.Bid);

                _askMarketDepthModel.MarketDepthUpdated += RefreshData;
                _askMarketDepthModel.MarketDepthCleared += RefreshData;
                _bidMarketDepthModel.MarketDepthUpdated += RefreshData;
                _bidMarketDepthModel.MarketDepthCleared += RefreshData;
            }

            // Asks sort by ascending price and bids by descending price, so the first item on each
            // side is the lowest ask and the highest bid.
            var askMarketDepthItems = _askMarketDepthModel.MarketDepthItems.OrderBy(model => model.Price).ToList();
            var bidMarketDepthItems = _bidMarketDepthModel.MarketDepthItems.OrderByDescending(model => model.Price).ToList();

            // Example: 3 ask levels and 5 bid levels give 5 rows; only 0 levels on both sides
            // marks the list as empty.
            var numberOfRows = Math.Max(askMarketDepthItems.Count, bidMarketDepthItems.Count);

            IsEmpty = numberOfRows == 0;

            // Example: a fixed count of 10 with 5 levels still requests 10 rows, while IsEmpty
            // above was computed from the real level count.
            var fixedOrDynamicNumberOfRows = _fixedNumberOfRows ?? numberOfRows;
            _marketDepthCollectionSizeAdjustService.AdjustCollectionCapacity(_symbolModel, _observableCollection, fixedOrDynamicNumberOfRows);
            _marketDepthCollectionUpdateService.RefreshCollectionWithNewData(_observableCollection,
                askMarketDepthItems,
                bidMarketDepthItems);
        }

        private void CleanMarketDepthCollection()
        {
            if (_askMarketDepthModel != null)
            {
                _askMarketDepthModel.MarketDepthUpdated -= RefreshData;
                _askMarketDepthModel.MarketDepthCleared -= RefreshData;
                _askMarketDepthModel = null;
            }
            if (_bidMarketDepthModel != null)
            {
                _bidMarketDepthModel.MarketDepthUpdated -= RefreshData;
                _bidMarketDepthModel.MarketDepthCleared -= RefreshData;
                _bidMarketDepthModel = null;
            }
            // Rows are disposed before being removed, which disposes their bid and ask parts.
            _observableCollection.DisposeAll();
            _observableCollection.Clear();
        }

        public void Dispose()
        {
            ThreadAssert.IsMain();
            // Detaching from the repository first keeps a readiness change from refreshing a list
            // that is being torn down.
            _marketDepthRepository.IsReadyChanged -= RefreshData;
            _isEmpty.Dispose();

            CleanMarketDepthCollection();

            _uiThreadCollection.Dispose();
        }
    }
}
