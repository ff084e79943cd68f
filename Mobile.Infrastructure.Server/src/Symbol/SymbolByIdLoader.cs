/*
 * Loads symbols by id through the SymbolLoader base: one ProtoSymbolByIdReq carries all requested
 * ids, and each id gets its own promise that picks its symbol from that request's response.
 */
using System.Collections.Generic;
using Core.Container.Attributes;
using Core.Protobuf.Server.Common;
using Mobile.Domain.Connection;
using Mobile.Domain.Connection.Promises;
using Mobile.Domain.Promises;
using Mobile.Infrastructure.Server.Repositories.Symbols;

namespace Mobile.Infrastructure.Server.Symbol
{
	[Export(InstanceKind.Single, typeof(ISymbolByIdLoader))]
	public sealed class SymbolByIdLoader : SymbolLoader<long>, ISymbolByIdLoader
	{
		private readonly IGetSymbolPromiseFactory _getSymbolPromiseFactory;

		public SymbolByIdLoader(IServerCommunicator serverCommunicator, IGetSeveralSymbolsPromiseFactory getSeveralSymbolsPromiseFactory,
			IGetSymbolPromiseFactory getSymbolPromiseFactory)
			: base(serverCommunicator, getSeveralSymbolsPromiseFactory)
		{
			_getSymbolPromiseFactory = getSymbolPromiseFactory;
		}

		protected override object CreateRequestByKeys(IEnumerable<long> symbolIds)
		{
			var request = new ProtoSymbolByIdReq();
			request.SymbolId.AddRange(symbolIds);
			return request;
		}

		protected override IPromise<GetSymbolPromiseResult> CreateGetSymbolPromise(long symbolId, IPromise<PromiseResultWithResponse> requestPromise)
		{
			// Matches by exact id equality; an id missing from the response matches nothing, and
			// the factory decides what the promise then gives.
			return _getSymbolPromiseFactory.Create(requestPromise, protoSymbol => protoSymbol.SymbolId == symbolId);
		}
	}
}
