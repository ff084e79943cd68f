/*
 * Builds the promise for a multi-symbol load in one of two ways: by combining single-symbol
 * promises, or by translating every symbol of one ProtoSymbolByIdRes. Both wait for all parts
 * through MultiPromise. Partial success is reported as a failed result that still carries the
 * symbols that did arrive. Errors map to GetSymbolError values, and a request timeout is kept
 * apart from other failures.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Core.Container.Attributes;
using Core.Protobuf.Server.Common;
using Mobile.Domain.Connection;
using Mobile.Domain.Connection.Promises;
using Mobile.Domain.Promises;
using Mobile.Domain.Symbols;
using Mobile.Domain.Symbols.Promises;

namespace Mobile.Infrastructure.Server.Symbol
{
	[Export(typeof(IGetSeveralSymbolsPromiseFactory))]
	public sealed class GetSeveralSymbolsPromiseFactory : IGetSeveralSymbolsPromiseFactory
	{
		private readonly ISymbolModelAsyncTranslator _symbolModelAsyncTranslator;

		public GetSeveralSymbolsPromiseFactory(ISymbolModelAsyncTranslator symbolModelAsyncTranslator)
		{
			_symbolModelAsyncTranslator = symbolModelAsyncTranslator;
		}

		/// <summary>
		/// Succeeds when every key was found; otherwise fails with the first key's error and still
		/// carries the symbols that were found.
		/// </summary>
		public IPromise<GetSeveralSymbolModelsPromiseResult> CreateFromPromises(IReadOnlyCollection<IPromise<GetSymbolPromiseResult>> promises)
		{
			return MultiPromise.CreateFrom(promises).ConvertResult(multiResult =>
			{
				// Null results and failed results are skipped, so found can be shorter than the
				// input. Its order follows the input promises.
				var found = multiResult.Results.Where(r => r != null && r.Succeed).Select(r => r.SymbolModel).ToArray();

				if (multiResult.Succeed)
				{
					return GetSeveralSymbolModelsPromiseResult.CreateSuccess(found);
				}

				// The first failed entry decides the error. Other covers a failed combination that
				// has no failed entry to take an error from.
				var firstError = multiResult.Results.FirstOrDefault(r => r != null && !r.Succeed)?.Error ?? GetSymbolError.Other;
				return GetSeveralSymbolModelsPromiseResult.CreateFailed(firstError, "Some symbols are not loaded: " + firstError, found);
			});
		}

		/// <summary>
		/// Translates every symbol of the response; the result keeps the response order.
		/// </summary>
		public IPromise<GetSeveralSymbolModelsPromiseResult> CreateFromRequestPromise(IPromise<PromiseResultWithResponse> requestPromise)
		{
			var resultPromise = new Promise<GetSeveralSymbolModelsPromiseResult>();

			requestPromise.OnCompleted(requestResult =>
			{
				if (!requestResult.Succeed)
				{
					// Only TimeoutError maps to GetSymbolTimeout. The error description, which may
					// be null, becomes the message.
					var error = requestResult.Error is TimeoutError ? GetSymbolError.GetSymbolTimeout : GetSymbolError.Other;
					resultPromise.RaiseCompleted(GetSeveralSymbolModelsPromiseResult.CreateFailed(error, requestResult.Error?.Description));
					return;
				}

				// A response of another type, or one without symbols, is treated as zero symbols.
				var protoSymbols = (requestResult.Response as ProtoSymbolByIdRes)?.Symbol ?? new List<ProtoSymbol>();
				// All translations start at once, with no cancellation.
				var translations = protoSymbols.Select(protoSymbol => _symbolModelAsyncTranslator.TranslateAsync(protoSymbol, CancellationToken.None)).ToArray();

				MultiPromise.CreateFrom(translations).OnCompleted(multiResult =>
				{
					var symbols = multiResult.Results.Where(r => r != null && r.Succeed).Select(r => r.SymbolModel).ToArray();
					// A single failed translation makes the whole result Other, yet the translated
					// symbols are still passed on.
					resultPromise.RaiseCompleted(multiResult.Succeed
						? GetSeveralSymbolModelsPromiseResult.CreateSuccess(symbols)
						: GetSeveralSymbolModelsPromiseResult.CreateFailed(GetSymbolError.Other, "Symbol translation failed", symbols));
				});
			});

			return resultPromise;
		}
	}
}
