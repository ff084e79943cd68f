/*
 * Turns a raw symbol request promise into a single-symbol result. It returns its promise at once,
 * waits for the request and picks the wanted ProtoSymbol with the caller's predicate. It then
 * chains the asynchronous translation into that promise. Each branch completes the promise with
 * one result.
 */
using System;
using System.Linq;
using System.Threading;
using Core.Container.Attributes;
using Core.Protobuf.Server.Common;
using Mobile.Domain.Connection.Promises;
using Mobile.Domain.Promises;
using Mobile.Domain.Symbols.Promises;

namespace Mobile.Infrastructure.Server.Symbol
{
	[Export(typeof(IGetSymbolPromiseFactory))]
	public sealed class GetSymbolPromiseFactory : IGetSymbolPromiseFactory
	{
		private readonly ISymbolModelAsyncTranslator _symbolModelAsyncTranslator;

		public GetSymbolPromiseFactory(ISymbolModelAsyncTranslator symbolModelAsyncTranslator)
		{
			_symbolModelAsyncTranslator = symbolModelAsyncTranslator;
		}

		/// <summary>
		/// A failed request gives GetSymbolTimeout when it timed out, Other otherwise; a response
		/// without the requested symbol gives InvalidSymbolId.
		/// </summary>
		public IPromise<GetSymbolPromiseResult> Create(IPromise<PromiseResultWithResponse> requestPromise, Func<ProtoSymbol, bool> isRequestedSymbol)
		{
			var resultPromise = new Promise<GetSymbolPromiseResult>();

			requestPromise.OnCompleted(requestResult =>
			{
				if (!requestResult.Succeed)
				{
					resultPromise.RaiseCompleted(GetSymbolPromiseResult.CreateFailed(
						requestResult.Error is Domain.Connection.TimeoutError ? GetSymbolError.GetSymbolTimeout : GetSymbolError.Other));
					return;
				}

				// Only the first symbol that matches isRequestedSymbol is used. A response of
				// another type gives null here and so ends as InvalidSymbolId.
				var protoSymbol = (requestResult.Response as ProtoSymbolByIdRes)?.Symbol.FirstOrDefault(isRequestedSymbol);

				if (protoSymbol == null)
				{
					resultPromise.RaiseCompleted(GetSymbolPromiseResult.CreateFailed(GetSymbolError.InvalidSymbolId));
					return;
				}

				// A failed translation gives Other, and the translation here cannot be cancelled.
				_symbolModelAsyncTranslator.TranslateAsync(protoSymbol, CancellationToken.None)
					.OnCompleted(translation => resultPromise.RaiseCompleted(translation.Succeed
						? GetSymbolPromiseResult.CreateSuccess(translation.SymbolModel)
						: GetSymbolPromiseResult.CreateFailed(GetSymbolError.Other)));
			});

			return resultPromise;
		}
	}
}
