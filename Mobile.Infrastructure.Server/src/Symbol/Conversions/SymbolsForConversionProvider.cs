using System.Linq;
using Core.Tools.Cancellation;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Promises;
using Mobile.Domain.Repositories;
using Mobile.Domain.Symbols;
using Mobile.Domain.Symbols.Exchangers;

namespace Mobile.Infrastructure.Server.Symbol.Conversions
{
    /// <summary>
    /// Finds the symbols that convert one asset into the other: the direct pair (from/to), else the
    /// inverse pair (to/from), else a path of two of the server's symbols through an asset that both
    /// assets have a pair with (JPY to EUR: USDJPY, then EURUSD); ready with the symbol repository.
    /// </summary>
    public class SymbolsForConversionProvider : ReadyStatusWrapper, ISymbolsForConversionProvider
    {
        private readonly ISymbolRepository _symbolRepository;
        private readonly IAllSymbolRepository _allSymbolRepository;

        public SymbolsForConversionProvider(ISymbolRepository symbolRepository, IAllSymbolRepository allSymbolRepository) : base(symbolRepository)
        {
            _symbolRepository = symbolRepository;
            _allSymbolRepository = allSymbolRepository;
        }

        public IPromise<GetSymbolsForConversionResult> Get(IAsset from, IAsset to)
        {
            var promise = new Promise<GetSymbolsForConversionResult>();
            Find(promise, from, to);
            return promise;
        }

        private async void Find(Promise<GetSymbolsForConversionResult> promise, IAsset from, IAsset to)
        {
            foreach (var name in new[] { from.Name + to.Name, to.Name + from.Name })
            {
                var result = await _symbolRepository.GetSymbolModelByName(name, PublicCancellationToken.None);
                if (result.Succeed && result.SymbolModel != null)
                {
                    promise.RaiseCompleted(new GetSymbolsForConversionResult(true, result.SymbolModel));
                    return;
                }
            }

            // The legs in the order the exchanger walks them, the first from the from asset.
            var symbols = await _allSymbolRepository.GetAllEnabledSymbolsAsync(PublicCancellationToken.None);
            foreach (var first in symbols.Where(symbol => Joins(symbol, from)))
            {
                var through = ReferenceEquals(first.BaseAsset, from) ? first.QuoteAsset : first.BaseAsset;
                var second = ReferenceEquals(through, to) ? null : symbols.FirstOrDefault(symbol => Joins(symbol, through) && Joins(symbol, to));
                if (second != null)
                {
                    promise.RaiseCompleted(new GetSymbolsForConversionResult(true, first, second));
                    return;
                }
            }
            promise.RaiseCompleted(GetSymbolsForConversionResult.Failed);
        }

        private static bool Joins(ISymbol symbol, IAsset asset) => ReferenceEquals(symbol.BaseAsset, asset) || ReferenceEquals(symbol.QuoteAsset, asset);
    }
}
