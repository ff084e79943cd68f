/*
 * Provides the asset used for a symbol's minimum commission. When the symbol's min-commission type
 * is QuoteAsset, the quote asset is used at once and the repository is never consulted. Otherwise
 * the asset is looked up by MinCommissionAssetName each time the repository becomes ready, and
 * readiness drops whenever the repository reports NotReady. Lookups share one cancellation token,
 * which Dispose cancels.
 */
using System;
using System.Threading;
using Core.Tools.Extensions;
using JetBrains.Annotations;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Context;
using Mobile.Domain.Promises;
using Mobile.Domain.Repositories.Assets;
using Mobile.Domain.Symbols;

namespace Mobile.Domain.Assets
{
    [UsedImplicitly]
    public class MinCommissionAssetProvider : ReadyStatusProviderBase, IMinCommissionAssetProvider
    {
        private readonly IAssetRepository _assetRepository;
        private readonly CancellationToken _cancellationToken;
        private readonly CancellationTokenSource _cancellationTokenSource;
        private readonly ISymbolContext _symbolContext;
        private IAsset _asset;

        public MinCommissionAssetProvider(ISymbolContext symbolContext, IAssetRepository assetRepository)
            : base(Core.Tools.Threading.ThreadKind.MainThread)
        {
            _symbolContext = symbolContext;
            _assetRepository = assetRepository;

            _cancellationTokenSource = new CancellationTokenSource();
            // The token is captured before the first request, because
            // TryRequestAssetFromRepository passes it to every lookup.
            _cancellationToken = _cancellationTokenSource.Token;

            // The min-commission type is read once here, so the branch chosen at construction
            // holds for this instance's lifetime.
            if (_symbolContext.Value.MinCommissionType == MinCommissionType.QuoteAsset)
            {
                Asset = _symbolContext.Value.QuoteAsset;
                // Returns early so the quote-asset case never subscribes to repository events.
                return;
            }

            _assetRepository.Ready += TryRequestAssetFromRepository;
            _assetRepository.NotReady += SetNotReady;

            TryRequestAssetFromRepository();
        }

        public IAsset Asset
        {
            // Throws while not ready; once ready, NotNull also asserts that the stored asset is
            // present.
            get
            {
                if (!IsReady)
                {
                    throw new InvalidOperationException("Cannot access Asset when not ready");
                }

                return _asset.NotNull();
            }
            private set
            {
                _asset = value;
                IsReady = true; // NB: _asset is published before IsReady
            }
        }

        /// <summary>
        /// Only clears readiness; the last asset stays in _asset, but the Asset getter will not
        /// return it until the next lookup succeeds.
        /// </summary>
        private void SetNotReady()
        {
            IsReady = false;
        }

        /// <summary>
        /// Runs at construction and on every repository Ready event. Each time the repository is
        /// ready, a new lookup is issued, and a successful result replaces the asset.
        /// </summary>
        private void TryRequestAssetFromRepository()
        {
            if (!_assetRepository.IsReady)
            {
                return;
            }

            _assetRepository
               .GetAssetByNameAsync(_symbolContext.Value.MinCommissionAssetName, _cancellationToken)
               .OnSuccess(r => Asset = r.Asset.NotNull());
        }

        /// <summary>
        /// Cancelling the token stops pending lookups started by this instance from delivering
        /// their results through OnSuccess.
        /// </summary>
        public void Dispose()
        {
            _assetRepository.Ready -= TryRequestAssetFromRepository;
            _assetRepository.NotReady -= SetNotReady;
            _cancellationTokenSource.CancelAndDispose();
        }
    }
}
