/*
 * Translates a protobuf symbol into a domain symbol model asynchronously by passing the symbol and
 * cancellation token to an injected factory. The promise that factory returns does the
 * translation; this class only hands it back. Each call asks the factory again, and nothing is
 * cached here.
 */
using System.Threading;
using Core.Container;
using Core.Container.Attributes;
using Core.Protobuf.Server.Common;
using Mobile.Domain.Promises;
using Mobile.Domain.Symbols;
using Mobile.Domain.Symbols.Promises;

namespace Mobile.Infrastructure.Server.Symbol
{
	[Export(typeof(ISymbolModelAsyncTranslator))]
	public class SymbolModelAsyncTranslator : ISymbolModelAsyncTranslator
	{
		private readonly IFactory<ProtoSymbol, CancellationToken, ITranslateSymbolModelPromise> _translateSymbolPromiseFactory;

		public SymbolModelAsyncTranslator(IFactory<ProtoSymbol, CancellationToken, ITranslateSymbolModelPromise> translateSymbolPromiseFactory)
		{
			_translateSymbolPromiseFactory = translateSymbolPromiseFactory;
		}

		public IPromise<SymbolModelPromiseResult> TranslateAsync(ProtoSymbol protoSymbol, CancellationToken cancellationToken)
		{
			return _translateSymbolPromiseFactory.Create(protoSymbol, cancellationToken);
		}
	}
}
