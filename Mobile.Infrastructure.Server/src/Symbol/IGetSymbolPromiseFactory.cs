using System;
using Core.Protobuf.Server.Common;
using Mobile.Domain.Connection.Promises;
using Mobile.Domain.Promises;

namespace Mobile.Infrastructure.Server.Symbol
{
	public interface IGetSymbolPromiseFactory
	{
		/// <summary>
		/// Picks the one symbol of the response that matches the key and translates it.
		/// </summary>
		IPromise<GetSymbolPromiseResult> Create(IPromise<PromiseResultWithResponse> requestPromise, Func<ProtoSymbol, bool> isRequestedSymbol);
	}
}
