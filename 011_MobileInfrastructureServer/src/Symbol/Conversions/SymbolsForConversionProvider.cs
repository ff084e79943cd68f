using Core.Tools.Cancellation;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Promises;
using Mobile.Domain.Symbols;
using Mobile.Domain.Symbols.Exchangers;

namespace Mobile.Infrastructure.Server.Symbol.Conversions
{
    /// <summary>
    /// Finds the symbol that converts one asset into the other: the direct pair (from/to) or else
    /// the inverse pair (to/from); ready with the symbol repository.
    /// </summary>
    public class SymbolsForConversionProvider : ReadyStatusWrapper, ISymbolsForConversionProvider
    {
        private readonly ISymbolRepository _symbolRepository;

        public SymbolsForConversionProvider(ISymbolRepository symbolRepository) : base(symbolRepository)
        {
            _symbolRepository = symbolRepository;
        }

        public IPromise<GetSymbolsForConversionResult> Get(IAsset from, IAsset to)
        {
            var promise = new Promise<GetSymbolsForConversionResult>();
            Find(promise, from.Name, to.Name);
            return promise;
        }

        private async void Find(Promise<GetSymbolsForConversionResult> promise, string from, string to)
        {
            foreach (var name in new[] { from + to, to + from })
            {
                var result = await _symbolRepository.GetSymbolModelByName(name, PublicCancellationToken.None);
                if (result.Succeed && result.SymbolModel != null)
                {
                    promise.RaiseCompleted(new GetSymbolsForConversionResult(true, result.SymbolModel));
                    return;
                }
            }
            promise.RaiseCompleted(GetSymbolsForConversionResult.Failed);
        }
    }
}
