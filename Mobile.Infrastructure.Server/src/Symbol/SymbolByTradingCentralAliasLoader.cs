/*
 * Loads symbols by the TradingCentralAlias field through the SymbolLoader base: one
 * ProtoSymbolByAliasReq carries all aliases, and each alias gets a promise that picks its symbol
 * from that response.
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
	[Export(InstanceKind.Single, typeof(ISymbolByTradingCentralAliasLoader))]
	public sealed class SymbolByTradingCentralAliasLoader : SymbolLoader<string>, ISymbolByTradingCentralAliasLoader
	{
		private readonly IGetSymbolPromiseFactory _getSymbolPromiseFactory;

		public SymbolByTradingCentralAliasLoader(IServerCommunicator serverCommunicator, IGetSeveralSymbolsPromiseFactory getSeveralSymbolsPromiseFactory,
			IGetSymbolPromiseFactory getSymbolPromiseFactory)
			: base(serverCommunicator, getSeveralSymbolsPromiseFactory)
		{
			_getSymbolPromiseFactory = getSymbolPromiseFactory;
		}

		protected override object CreateRequestByKeys(IEnumerable<string> keys)
		{
			var request = new ProtoSymbolByAliasReq();
			// Only this list is filled; the AutochartistAlias loader uses the same message with
			// its own list.
			request.TradingCentralAlias.AddRange(keys);
			return request;
		}

		/// <summary>
		/// Keys are compared ignoring case.
		/// </summary>
		protected override IPromise<GetSymbolPromiseResult> CreateGetSymbolPromise(string key, IPromise<PromiseResultWithResponse> requestPromise)
		{
			// Matching looks only at TradingCentralAlias, so a symbol that matches on another
			// alias field is not picked; a null alias never matches a non-null key.
			return _getSymbolPromiseFactory.Create(requestPromise, protoSymbol => string.Equals(protoSymbol.TradingCentralAlias, key, StringComparison.OrdinalIgnoreCase));
		}
	}
}
