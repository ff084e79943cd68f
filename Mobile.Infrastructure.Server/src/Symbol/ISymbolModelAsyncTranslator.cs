/*
 * Translates a protobuf symbol into a domain model asynchronously. The result reports success and
 * carries the model.
 */
using System.Threading;
using Core.Protobuf.Server.Common;
using Mobile.Domain.Promises;
using Mobile.Domain.Symbols.Promises;

namespace Mobile.Infrastructure.Server.Symbol
{
    public interface ISymbolModelAsyncTranslator
    {
        IPromise<SymbolModelPromiseResult> TranslateAsync(ProtoSymbol protoSymbol, CancellationToken cancellationToken);
    }
}
