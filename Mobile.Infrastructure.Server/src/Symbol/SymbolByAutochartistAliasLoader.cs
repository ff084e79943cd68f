/*
 * Loads symbols by the AutochartistAlias field through the SymbolLoader base. The base asks this
 * class for one request built from several keys, and for one promise per key over that request's
 * response.
 */
using System;
using System.Collections.Generic;
using Core.Container.Attributes;
using Core.Protobuf.Server.Common;
using Mobile.Domain.Connection;
using Mobile.Domain.Connection.Promises;
using Mobile.Domain.Promises;

namespace Mobile.Infrastructure.Server.Symbol
{
	[Export(InstanceKind.Single, typeof(ISymbolByAutochartistAliasLoader))]
	public sealed class SymbolByAutochartistAliasLoader : SymbolLoader<string>, ISymbolByAutochartistAliasLoader
	{
		private readonly IGetSymbolPromiseFactory _getSymbolPromiseFactory;

		public SymbolByAutochartistAliasLoader(IServerCommunicator serverCommunicator, IGetSeveralSymbolsPromiseFactory getSeveralSymbolsPromiseFactory,
			IGetSymbolPromiseFactory getSymbolPromiseFactory)
			: base(serverCommunicator, getSeveralSymbolsPromiseFactory)
		{
			_getSymbolPromiseFactory = getSymbolPromiseFactory;
		}

		protected override object CreateRequestByKeys(IEnumerable<string> keys)
		{
			var request = new ProtoSymbolByAliasReq();
			// The other alias loader uses the same request message but fills its
			// TradingCentralAlias list instead.
			request.AutochartistAlias.AddRange(keys);
			return request;
		}

		/// <summary>
		/// Keys are compared ignoring case.
		/// </summary>
		protected override IPromise<GetSymbolPromiseResult> CreateGetSymbolPromise(string key, IPromise<PromiseResultWithResponse> requestPromise)
		{
			// The predicate picks this key's symbol from the response; a symbol with a null alias
			// never matches a non-null key.
			return _getSymbolPromiseFactory.Create(requestPromise, protoSymbol => string.Equals(protoSymbol.AutochartistAlias, key, StringComparison.OrdinalIgnoreCase));
		}
	}
}
