/*
 * Loads symbols by name through the SymbolLoader base: one ProtoSymbolByNameReq carries all
 * requested names, and each name gets a promise that picks its symbol from that response.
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
	[Export(InstanceKind.Single, typeof(ISymbolByNameLoader))]
	public sealed class SymbolByNameLoader : SymbolLoader<string>, ISymbolByNameLoader
	{
		private readonly IGetSymbolPromiseFactory _getSymbolPromiseFactory;

		public SymbolByNameLoader(IServerCommunicator serverCommunicator, IGetSeveralSymbolsPromiseFactory getSeveralSymbolsPromiseFactory,
			IGetSymbolPromiseFactory getSymbolPromiseFactory)
			: base(serverCommunicator, getSeveralSymbolsPromiseFactory)
		{
			_getSymbolPromiseFactory = getSymbolPromiseFactory;
		}

		protected override object CreateRequestByKeys(IEnumerable<string> keys)
		{
			var request = new ProtoSymbolByNameReq();
			// Names are sent as given; only the local match below ignores case.
			request.SymbolName.AddRange(keys);
			return request;
		}

		/// <summary>
		/// Keys are compared ignoring case.
		/// </summary>
		protected override IPromise<GetSymbolPromiseResult> CreateGetSymbolPromise(string key, IPromise<PromiseResultWithResponse> requestPromise)
		{
			// A key of "eurusd" therefore matches a returned symbol named "EURUSD", and a null
			// name matches only a null key.
			return _getSymbolPromiseFactory.Create(requestPromise, protoSymbol => string.Equals(protoSymbol.Name, key, StringComparison.OrdinalIgnoreCase));
		}
	}
}
