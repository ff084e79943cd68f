/*
 * Base for sources that fetch all items of a time range through a chunked requester and raise them
 * as one array, translated by the subclass. Only one request is live at a time: each new request,
 * and Dispose, cancel and dispose the previous token source.
 */
namespace Mobile.Infrastructure.Server.Partners
{
    using System;
    using System.Linq;
    using System.Threading;
    using Core.Protobuf;
    using Core.Protobuf.Common;
    using Core.Tools.Extensions;
    using Mobile.Connection.Chunks;
    using Mobile.Domain.Promises;

    /// <summary>
    /// Requests every item of a time range through the chunked requester and hands the translated
    /// items over in one event. A new request cancels the one still running.
    /// </summary>
    public abstract class ChunkyItemsSourceBase<TDomainObject, TProto, TRequest, TResponse> : IChunkyItemsSourceSource<TDomainObject>
        where TProto : IId, IStampable<DateTime>
        where TRequest : IRangeable<DateTime>, new()
        where TResponse : IChunkyListResponse<TProto>
    {
        private readonly IChunkyRequester<TProto, TRequest, TResponse, DateTime> _chunkRequester;
        private readonly ICancellationTokenSourceFactory _cancellationTokenSourceFactory;
        /// <summary>
        /// Token source of the running request; null when none is running.
        /// </summary>
        private CancellationTokenSource _cancellationTokenSource;

        protected ChunkyItemsSourceBase(IChunkyRequester<TProto, TRequest, TResponse, DateTime> chunkRequester,
            ICancellationTokenSourceFactory cancellationTokenSourceFactory)
        {
            _chunkRequester = chunkRequester;
            _cancellationTokenSourceFactory = cancellationTokenSourceFactory;
        }

        public event Action<TDomainObject[]> ItemsLoaded;

        public event Action ItemsLoadingFailed;

        public void RequestItems(DateTime fromTime, DateTime toTime)
        {
            // The old request is cancelled before the new token source replaces it, so at most one
            // token is live.
            CancelRequest();
            var cancellationTokenSource = _cancellationTokenSourceFactory.Create();
            _cancellationTokenSource = cancellationTokenSource;

            // The whole chunked result is translated and raised once; a failure raises
            // ItemsLoadingFailed with no detail.
            _chunkRequester.RequestItemsAsync(cancellationTokenSource.Token, fromTime, toTime)
                .OnSuccess(result => ItemsLoaded.Raise(result.Value.Select(TranslateToDomain).ToArray()))
                .OnFailure(() => ItemsLoadingFailed.Raise());
        }

        /// <summary>
        /// Called once per proto item, in result order.
        /// </summary>
        protected abstract TDomainObject TranslateToDomain(TProto protoObject);

        private void CancelRequest()
        {
            _cancellationTokenSource?.Cancel();
            _cancellationTokenSource?.Dispose();
            // Nulling the field makes repeated cancels and a second Dispose do nothing.
            _cancellationTokenSource = null;
        }

        public void Dispose()
        {
            CancelRequest();
        }
    }
}
