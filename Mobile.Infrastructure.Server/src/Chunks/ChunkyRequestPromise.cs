/*
 * Loads a stamp range in chunks as a single promise. The constructor creates a chunk strategy,
 * subscribes to it and sends the first request from requestFrom to to. Each successful response
 * goes to the strategy. The strategy either raises NeedsToLoadTill, which sends another request
 * from the same start to a new end, or raises ChunksFinished with the collected chunks, which
 * completes the promise. A communicator that is not ready, or a failed response, completes the
 * promise with a failure.
 */
using Core.Container;
using Core.Protobuf;
using Core.Protobuf.Common;
using Core.Protobuf.Server.Auxiliary;
using Mobile.Connection.Chunks;
using Mobile.Domain.Connection;
using Mobile.Domain.Promises;
using Mobile.Domain.Promises.Requests;
using System.Collections.Generic;
using System.Threading;

namespace Mobile.Infrastructure.Server.Chunks
{
	public class ChunkyRequestPromise<TChunk, TChunkRequest, TChunkResponse, TStamp> :
		Promise<ValuePromiseResult<IEnumerable<TChunk>>>, IChunkRequestPromise<TChunk, TChunkRequest, TChunkResponse, TStamp>
		where TChunk : IStampable<TStamp>, IId where TChunkRequest : IRangeable<TStamp>, new()
		where TChunkResponse : IChunkyListResponse<TChunk>
	{
		private readonly IChunkyListRequestFactory<TChunkRequest, TStamp> _chunkyListRequestFactory;
		private readonly IChunkyStrategy<TChunk, TStamp> _chunkyStrategy;
		private readonly ICommunicator _communicator;
		private readonly TStamp _requestFrom;

		public ChunkyRequestPromise(CancellationToken cancellationToken, ICommunicator communicator, IFactory<IStampAccessor<TChunk, TStamp>, IChunkyStrategy<TChunk, TStamp>> chunkyStrategyFactory,
			IChunkyListRequestFactory<TChunkRequest, TStamp> chunkyListRequestFactory, TStamp requestFrom, TStamp to) : base(cancellationToken)
		{
			_communicator = communicator;
			_chunkyStrategy = chunkyStrategyFactory.Create(new StampAccessor<TChunk, TStamp>());
			_chunkyListRequestFactory = chunkyListRequestFactory;
			_requestFrom = requestFrom;

			_chunkyStrategy.ChunksFinished += OnChunkyStrategyChunksFinished;
			_chunkyStrategy.NeedsToLoadTill += OnChunkyStrategyNeedsToLoadTill;

			// The base constructor gets the token first, so the promise may already be finished;
			// in that case no request is sent.
			if (!IsCompleted && !IsCancelled)
			{
				RequestTill(to);
			}
		}

		private void RequestTill(TStamp to)
		{
			if (!_communicator.IsReady)
			{
				FailsAndDisposeCancellationTokenCallback();
				return;
			}
			var request = GetAndModifyRequest(to);

			// Each request keeps the original start, and only the end moves.
			_communicator.SendRequest(request).OnComplete(OnServerRequestComplete);
		}

		private TChunkRequest GetAndModifyRequest(TStamp to)
		{
			var request = _chunkyListRequestFactory.GetRequest();
			request.SetFrom(_requestFrom);
			request.SetTo(to);

			return request;
		}

		private void OnServerRequestComplete(OperationResultArgs operationResultArgs)
		{
			// Responses that arrive after completion or cancellation are dropped, so the result is
			// not raised twice.
			if (IsCompleted || IsCancelled)
			{
				return;
			}

			if (operationResultArgs.Succeed)
			{
				// The explicit cast throws InvalidCastException if the response does not implement
				// IChunkyListResponse<TChunk>.
				_chunkyStrategy.HandleChunkResponse((IChunkyListResponse<TChunk>) operationResultArgs.Response);
			}
			else
			{
				FailsAndDisposeCancellationTokenCallback();
			}
		}

		private void OnChunkyStrategyNeedsToLoadTill(TStamp to)
		{
			RequestTill(to);
		}

		protected override void Cleanup()
		{
			base.Cleanup();
			// Unhooks the strategy events so the strategy no longer drives requests after the
			// promise ends.
			_chunkyStrategy.ChunksFinished -= OnChunkyStrategyChunksFinished;
			_chunkyStrategy.NeedsToLoadTill -= OnChunkyStrategyNeedsToLoadTill;
		}

		private void OnChunkyStrategyChunksFinished(Dictionary<long, TChunk> receivedChunks)
		{
			// Completes with the values of the strategy's dictionary, in its enumeration order.
			RaiseCompleted(new ValuePromiseResult<IEnumerable<TChunk>>(true, receivedChunks.Values));
		}

		private void FailsAndDisposeCancellationTokenCallback()
		{
			RaiseCompleted(ValuePromiseResult.Fail<IEnumerable<TChunk>>());
		}
	}
}
