/*
 * Entry point for chunked range loads. Each RequestItemsAsync call builds a new
 * ChunkyRequestPromise from the injected communicator, strategy factory and request factory. The
 * promise sends its first request from its own constructor, so the promise returned here is
 * already running, and callers only attach handlers or cancel through the token.
 */
using Core.Container;
using Core.Protobuf;
using Core.Protobuf.Common;
using Core.Protobuf.Server.Auxiliary;
using Mobile.Connection.Chunks;
using Mobile.Domain.Connection;
using Mobile.Domain.Promises;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;

namespace Mobile.Infrastructure.Server.Chunks
{
	public sealed class ChunkyRequester<TChunk, TChunkRequest, TChunkResponse, TStamp> :
		IChunkyRequester<TChunk, TChunkRequest, TChunkResponse, TStamp>
		where TChunk : IStampable<TStamp>, IId where TChunkRequest : IRangeable<TStamp>, new()
		where TChunkResponse : IChunkyListResponse<TChunk>
	{
		private readonly IChunkyListRequestFactory<TChunkRequest, TStamp> _chunkyListRequestFactory;
		private readonly IFactory<IStampAccessor<TChunk, TStamp>, IChunkyStrategy<TChunk, TStamp>> _chunkyStrategyFactory;
		private readonly ICommunicator _communicator;

		public ChunkyRequester(IServerCommunicator communicator,
			IFactory<IStampAccessor<TChunk, TStamp>, IChunkyStrategy<TChunk, TStamp>> chunkyStrategyFactory, IChunkyListRequestFactory<TChunkRequest, TStamp> chunkyListRequestFactory)
		{
			// Taken as IServerCommunicator but stored as the general ICommunicator that the
			// promise needs.
			_communicator = communicator;
			_chunkyStrategyFactory = chunkyStrategyFactory;
			_chunkyListRequestFactory = chunkyListRequestFactory;
		}

		public IPromise<ValuePromiseResult<IEnumerable<TChunk>>> RequestItemsAsync(CancellationToken cancellationToken, TStamp from, TStamp to)
		{
			return new ChunkyRequestPromise<TChunk, TChunkRequest, TChunkResponse, TStamp>(cancellationToken, _communicator, _chunkyStrategyFactory, _chunkyListRequestFactory, from, to);
		}
	}
}
