/*
 * Pages through the positions of one strategy provider from the server and collects them in a
 * repository collection, with a factory that builds one loader per provider id. The first request
 * asks for 100 positions and each later one for 25, passing the cursor from the last successful
 * response. The constructor, LoadMore and the communicator becoming ready all start the same
 * singular async operation. When the communicator stops being ready, the loader clears its items,
 * cursor, readiness and first-request flag, so the next load starts again from the first page.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Protobuf.JavaMirror.Messages;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Core.Tools.Threading;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Async;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.Copy.Positions;
using Mobile.Domain.Repositories.Collections;
using Mobile.Infrastructure.Server.Repositories.Positions;

namespace Mobile.Infrastructure.Server.Repositories.Copy.Positions
{
    public sealed class CopyStrategyProviderPositionLoader : ReadyStatusProviderBase, ICopyPositionLoader
    {
        /// <summary>
        /// The first page is larger (100) than each following page (25).
        /// </summary>
        public const int LoadMorePositionsLimit = 25;
        public const int FirstRequestLimit = 100;

        private readonly ICIdCommunicator _cIdCommunicator;
        private readonly IRepositoryItemsCollection<ICIdPosition> _items;

        private readonly IProtoCHPositionTranslator _protoCHPositionTranslator;
        private readonly ISingularAsyncOperation _requestProviderPositionsOperation;
        private readonly long _strategyProviderId;

        /// <summary>
        /// Setting CanLoadMore raises ReadyToLoadMore every time, including when it becomes false.
        /// </summary>
        private bool _canLoadMore;
        /// <summary>
        /// Chooses the page size: false until the first successful response, then true until the
        /// communicator stops being ready.
        /// </summary>
        private bool _isFirstRequestSent;

        /// <summary>
        /// Null means no page has been received yet; it is replaced by the server's next cursor
        /// after every successful request.
        /// </summary>
        private string _nextCursor;

        public CopyStrategyProviderPositionLoader(long strategyProviderId, ICIdCommunicator cIdCommunicator,
            ISingularAsyncOperationFactory singularAsyncOperationFactory,
            IProtoCHPositionTranslator protoCHPositionTranslator,
            IRepositoryItemsCollectionFactory repositoryItemsCollectionFactory) : base(ThreadKind.Unknown)
        {
            _strategyProviderId = strategyProviderId;
            _cIdCommunicator = cIdCommunicator;
            _protoCHPositionTranslator = protoCHPositionTranslator;

            _requestProviderPositionsOperation =
                singularAsyncOperationFactory.Create(nameof(RequestProviderPositions), RequestProviderPositions);
            _items = repositoryItemsCollectionFactory.Create<ICIdPosition>();

            _cIdCommunicator.IsReadyChanged += OnCommunicatorIsReadyChanged;
            // Loading starts immediately; if the communicator is not ready,
            // RequestProviderPositions returns without sending, and the ready event starts it
            // again later.
            _requestProviderPositionsOperation.Start();
        }

        public IRepositoryItems<ICIdPosition> Items => _items;

        public bool CanLoadMore
        {
            get { return _canLoadMore; }
            private set
            {
                _canLoadMore = value;
                ReadyToLoadMore.Raise();
            }
        }

        public event Action ReadyToLoadMore;

        /// <summary>
        /// Starts the same operation as the initial load; the saved cursor makes it fetch the next
        /// page and append it.
        /// </summary>
        public void LoadMore()
        {
            _requestProviderPositionsOperation.Start();
        }

        public void Dispose()
        {
            _cIdCommunicator.IsReadyChanged -= OnCommunicatorIsReadyChanged;
            _requestProviderPositionsOperation.Dispose();
        }

        private void OnCommunicatorIsReadyChanged()
        {
            if (_cIdCommunicator.IsReady)
            {
                _requestProviderPositionsOperation.Start();
            }
            else
            {
                // Everything paging depends on is reset, so a later ready event requests the first
                // page again with the 100 limit.
                IsReady = false;
                _items.Clear();
                CanLoadMore = false;
                _nextCursor = null;
                _isFirstRequestSent = false;
            }
        }

        private async Task RequestProviderPositions(IPublicCancellationToken cancellationToken)
        {
            // CanLoadMore is cleared first, so no more is offered while a request is in flight. It
            // stays false if the communicator is not ready or the request fails.
            CanLoadMore = false;

            if (_cIdCommunicator.IsReady == false)
            {
                return;
            }

            // Example: the first request sends Limit 100; after it succeeds, each later request
            // sends Limit 25.
            int itemsCount = _isFirstRequestSent ? LoadMorePositionsLimit : FirstRequestLimit;

            var reqMessage = new ProtoJMProviderPositionListReq
            {
                StrategyProviderId = _strategyProviderId,
                Limit = itemsCount,
            };

            // The cursor is set only when one was saved, so the first request carries none.
            if (_nextCursor != null) reqMessage.Cursor = _nextCursor;

            var result = await _cIdCommunicator.SendRequestAsTask<ProtoJMProviderPositionListRes>(reqMessage,
                    cancellationToken);

            if (result.Succeed)
            {
                // Set only on success, so a failed first request is retried with the 100 limit.
                _isFirstRequestSent = true;

                var response = result.Response.NotNull();

                // A null or empty next cursor overwrites the old one, and CanLoadMore below
                // becomes false.
                _nextCursor = response.NextCursor;

                var positions =
                    response.Position.Select(_protoCHPositionTranslator.Translate);
                // Pages are appended, not replaced: a first page of 100 and a second of 25 leave
                // 125 items.
                _items.AddRange(positions);

                // More can be loaded only when the server returned a cursor with characters.
                CanLoadMore = _nextCursor.HasChars();
                // IsReady comes from the base class and becomes true after the first successful
                // page; it is set false again only when the communicator stops being ready.
                IsReady = true;
            }
            else
            {
                // Failure is only logged; the items, cursor and first-request flag are kept, so
                // the next start repeats the same page request.
                _logger.Info("ProtoJMProviderPositionListReq failed");
            }
        }

        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("CopyStrategyProviderPositionLoader");
    }

    /// <summary>
    /// Builds one position loader per strategy provider id from services injected into the factory,
    /// and is registered through Export as ICopyStrategyProviderPositionLoaderFactory.
    /// </summary>
    [Export(InstanceKind.Independent, typeof(ICopyStrategyProviderPositionLoaderFactory))]
    public class CopyStrategyProviderPositionLoaderFactory : ICopyStrategyProviderPositionLoaderFactory
    {
        private readonly ICIdCommunicator _cIdCommunicator;
        private readonly IProtoCHPositionTranslator _protoCHPositionTranslator;
        private readonly IRepositoryItemsCollectionFactory _repositoryItemsCollectionFactory;
        private readonly ISingularAsyncOperationFactory _singularAsyncOperationFactory;

        public CopyStrategyProviderPositionLoaderFactory(ICIdCommunicator cIdCommunicator,
            ISingularAsyncOperationFactory singularAsyncOperationFactory,
            IProtoCHPositionTranslator protoCHPositionTranslator,
            IRepositoryItemsCollectionFactory repositoryItemsCollectionFactory)
        {
            _cIdCommunicator = cIdCommunicator;
            _singularAsyncOperationFactory = singularAsyncOperationFactory;
            _protoCHPositionTranslator = protoCHPositionTranslator;
            _repositoryItemsCollectionFactory = repositoryItemsCollectionFactory;
        }

        /// <summary>
        /// Each call returns a new loader that starts its first request in its constructor; the
        /// caller must dispose it to remove its communicator subscription.
        /// </summary>
        public ICopyPositionLoader Create(long strategyProviderId)
        {
            return new CopyStrategyProviderPositionLoader(strategyProviderId, _cIdCommunicator,
                _singularAsyncOperationFactory, _protoCHPositionTranslator, _repositoryItemsCollectionFactory);
        }
    }
}
