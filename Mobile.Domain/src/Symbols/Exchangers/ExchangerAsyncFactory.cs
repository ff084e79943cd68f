/*
 * Builds exchangers between two assets and delivers them through promises. Identical asset objects
 * get a shared exchanger at once, and a pair with an asset missing from the repository gets a
 * failed result at once. Otherwise the conversion symbols are fetched from the cached provider,
 * and each symbol becomes a direct or reverse exchanger, chained when there is more than one. A
 * failed symbol lookup yields a failed result carrying the shared zero-value exchanger.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Promises;
using Mobile.Domain.Repositories.Assets;
using Mobile.Domain.Symbols.Exchangers.Defer;

namespace Mobile.Domain.Symbols.Exchangers
{
    [Export(typeof(IExchangerAsyncFactory))]
    public class ExchangerAsyncFactory : ReadyStatusWrapper, IExchangerAsyncFactory
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("ExchangerAsyncFactory");
        /// <summary>
        /// Both fields are static, so every call that returns them gets the same instance.
        /// </summary>
        private static readonly OneToOneAssetExchanger _oneToOneExchanger = new OneToOneAssetExchanger();
        private static readonly AssetExchangerWithZeroValue _zeroValueExchanger = new AssetExchangerWithZeroValue();
        private readonly IAssetRepository _assetRepository;
        private readonly IShiftedQuotesProvider _shiftedQuotesProvider;
        private readonly ISymbolsForConversionCachedProvider _symbolsForConversionProvider;

        public ExchangerAsyncFactory(IAssetRepository assetRepository, IShiftedQuotesProvider shiftedQuotesProvider, ISymbolsForConversionCachedProvider symbolsForConversionProvider) : base(assetRepository, symbolsForConversionProvider)
        {
            _assetRepository = assetRepository;
            _shiftedQuotesProvider = shiftedQuotesProvider;
            _symbolsForConversionProvider = symbolsForConversionProvider;
        }

        /// <inheritdoc />
        public IPromise<CreateExchangerResult> CreateExchangerAsync(IAsset from, IAsset to, CancellationToken? cancellationToken = null)
        {
            if (ReferenceEquals(from, to))
            {
                // This checks for the same object, not equal content, so two distinct but equal
                // assets take the lookup path.
                return new Promise<CreateExchangerResult>(new CreateExchangerResult(true, GetOneToOneExchanger()));
            }

            if (!AllAssetsAreInRepository(from, to))
            {
                LogAssetIsObsolete();
                // This path builds a new zero-value exchanger rather than using the shared one.
                return new Promise<CreateExchangerResult>(new CreateExchangerResult(false, new AssetExchangerWithZeroValue()));
            }

            // The promise carries the caller's token and is completed later from the symbol lookup
            // callback.
            var promise = new Promise<CreateExchangerResult>(cancellationToken);
            _symbolsForConversionProvider.Get(from, to).OnCompleted(r =>
            {
                if (!r.Succeed)
                {
                    promise.RaiseCompleted(new CreateExchangerResult(false, GetZeroValueExchanger()));
                    return;
                }

                var assetExchanger = CreateExchanger(from, r.Symbols);
                promise.RaiseCompleted(new CreateExchangerResult(true, assetExchanger));
            });
            return promise;
        }

        private IAssetExchanger CreateExchanger(IAsset from, IEnumerable<ISymbol> symbols)
        {
            var exchangers = new List<IAssetExchanger>();

            // The variable from tracks the asset reached so far. If a symbol's base is that asset,
            // the symbol is used directly and the walk moves to its quote asset; otherwise it is
            // used in reverse and the walk moves to its base asset.
            foreach (var symbol in symbols)
            {
                if (symbol == null)
                {
                    throw new InvalidOperationException("Not expected null (CTXM-6699)");
                }

                IAssetExchanger exchanger;
                // For example, starting at A with symbols B/A and then B/C: B/A has base B, so it
                // is reversed and from becomes B; B/C has base B, so it is direct and from becomes
                // C.
                if (ReferenceEquals(symbol.BaseAsset, from))
                {
                    exchanger = new DirectAssetExchanger(symbol, _shiftedQuotesProvider);
                    from = symbol.QuoteAsset;
                }
                else
                {
                    exchanger = new ReverseAssetExchanger(symbol, _shiftedQuotesProvider);
                    from = symbol.BaseAsset;
                }
                exchangers.Add(exchanger);
            }

            // A single exchanger is returned unwrapped; none or several are wrapped in a
            // ChainedAssetExchanger, and an empty chain returns amounts unchanged.
            return exchangers.Count == 1
                ? exchangers.Single()
                : new ChainedAssetExchanger(exchangers);
        }

        private void LogAssetIsObsolete()
        {
            _logger.Info("Asset is obsolete. StackTrace " + Environment.StackTrace);
            _logger.DevError("Asset is obsolete.");
        }

        private bool AllAssetsAreInRepository(params IAsset[] assets)
        {
            return assets.All(asset => _assetRepository.Contains(asset));
        }

        private static OneToOneAssetExchanger GetOneToOneExchanger()
        {
            return _oneToOneExchanger;
        }

        private static AssetExchangerWithZeroValue GetZeroValueExchanger()
        {
            return _zeroValueExchanger;
        }
    }
}
