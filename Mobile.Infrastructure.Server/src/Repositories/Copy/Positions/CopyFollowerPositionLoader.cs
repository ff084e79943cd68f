/*
 * Loads a trader's positions page by page over the CId communicator and keeps them in a repository
 * collection that grows with each page. A singular async operation runs SendRequest. The
 * constructor starts it for the first page, LoadMore starts it for later pages, and the
 * communicator becoming ready again starts it once more. The cursor from each response is sent
 * with the next request, and CanLoadMore follows whether that cursor is non-empty. Losing
 * readiness clears the items and the cursor, so the next ready state loads from the first page
 * again.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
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
    public sealed class CopyFollowerPositionLoader : ReadyStatusProviderBase, ICopyPositionLoader
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("CopyFollowerPositionLoader");

        /// <summary>
        /// Page size for the first request after construction or after a reset; every later page
        /// uses LoadMorePositionsLimit.
        /// </summary>
        public const int FirstRequestLimit = 100;
        public const int LoadMorePositionsLimit = 25;

        private readonly ICIdCommunicator _cIdCommunicator;
        private readonly IRepositoryItemsCollection<ICIdPosition> _items;
        private readonly string _plantId;
        private readonly IProtoCHPositionTranslator _protoCHPositionTranslator;
        private readonly ISingularAsyncOperation _singularAsyncOperation;
        private readonly long _traderLogin;
        private bool _canLoadMore;
        private bool _isFirstRequestSent;
        /// <summary>
        /// Cursor from the last successful response; it is null before the first page and after a
        /// reset, and then the request carries no cursor.
        /// </summary>
        private string? _nextCursor;

        public CopyFollowerPositionLoader(
            long traderLogin,
            string plantId,
            ICIdCommunicator cIdCommunicator,
            ISingularAsyncOperationFactory singularAsyncOperationFactory,
            IProtoCHPositionTranslator protoCHPositionTranslator,
            IRepositoryItemsCollectionFactory repositoryItemsCollectionFactory)
            : base(ThreadKind.MainThread)
        {
            _traderLogin = traderLogin;
            _plantId = plantId;
            _cIdCommunicator = cIdCommunicator;
            _protoCHPositionTranslator = protoCHPositionTranslator;

            _singularAsyncOperation = singularAsyncOperationFactory.Create(nameof(CopyFollowerPositionLoader), SendRequest);

            _items = repositoryItemsCollectionFactory.Create<ICIdPosition>();

            cIdCommunicator.IsReadyChanged += OnCommunicatorIsReadyChanged;

            _singularAsyncOperation.Start();
        }

        public IRepositoryItems<ICIdPosition> Items => _items;

        public bool CanLoadMore
        {
            get => _canLoadMore;
            // Every assignment raises ReadyToLoadMore, even when the value is unchanged.
            private set
            {
                _canLoadMore = value;
                ReadyToLoadMore.Raise();
            }
        }

        public event Action ReadyToLoadMore;

        public void LoadMore()
        {
            _singularAsyncOperation.Start();
        }

        private void OnCommunicatorIsReadyChanged()
        {
            if (_cIdCommunicator.IsReady)
            {
                _singularAsyncOperation.Start();
                return;
            }

            IsReady = false;

            // Everything loaded so far is dropped, and the cursor and first-request flag are
            // reset, so the next successful request starts from the first page with
            // FirstRequestLimit.
            _items.Clear();

            CanLoadMore = false;
            _nextCursor = null;
            _isFirstRequestSent = false;
        }

        private async Task SendRequest(IPublicCancellationToken cancellationToken)
        {
            // CanLoadMore is turned off before anything else, which blocks further load-more
            // requests while this one is in flight; it stays off if the communicator is not ready
            // or the request fails.
            CanLoadMore = false;

            if (!_cIdCommunicator.IsReady)
            {
                return;
            }

            // Example: the first call asks for 100 positions; if the response carries a cursor,
            // each LoadMore after it asks for 25 more from that cursor.
            var limit = _isFirstRequestSent ? LoadMorePositionsLimit : FirstRequestLimit;

            var request = new ProtoJMTraderPositionListReq
            {
                TraderLogin = _traderLogin,
                PlantId = _plantId,
                Limit = limit
            };

            if (_nextCursor != null)
            {
                request.Cursor = _nextCursor!;
            }

            var task = await _cIdCommunicator.SendRequestAsTask<ProtoJMTraderPositionListRes>(request, cancellationToken);

            if (task.Succeed)
            {
                _isFirstRequestSent = true;

                var response = task.Response.NotNull();

                _nextCursor = response.NextCursor;

                var positions = response.Position.Select(_protoCHPositionTranslator.Translate);
                _items.AddRange(positions);
                // An empty or null cursor marks the last page, so load-more stays disabled.
                CanLoadMore = _nextCursor.HasChars();

                IsReady = true;

                return;
            }

            // On failure only a log entry is written: items, cursor and IsReady keep their values,
            // and CanLoadMore remains false.
            _logger.Info($"ProtoJMProviderPositionListReq failed");
        }

        public void Dispose()
        {
            _cIdCommunicator.IsReadyChanged -= OnCommunicatorIsReadyChanged;
            _singularAsyncOperation.Dispose();
        }
    }
}
