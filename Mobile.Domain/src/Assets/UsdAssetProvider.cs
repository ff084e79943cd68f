/*
 * Resolves the repository's asset named "USD" and exposes it with a ready flag. A lookup is issued
 * at construction and again on each repository Ready event, and readiness is cleared on NotReady.
 * UsdAsset throws while not ready.
 */
using System;
using System.Threading;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Core.Tools.Threading;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Promises;
using Mobile.Domain.Repositories.Assets;
using Mobile.Domain.Symbols;

namespace Mobile.Domain.Assets
{
    [Export(typeof(IUsdAssetProvider))]
    public class UsdAssetProvider : ReadyStatusProviderBase, IUsdAssetProvider
    {
        private readonly IAssetRepository _assetRepository;
        private IAsset _usdAsset;

        /// <summary>
        /// Subscribes before the first attempt so a repository that becomes ready later still
        /// triggers the lookup.
        /// </summary>
        public UsdAssetProvider(IAssetRepository assetRepository) : base(ThreadKind.MainThread)
        {
            _assetRepository = assetRepository;
            _assetRepository.Ready += TryToRequestUsdAsset;
            _assetRepository.NotReady += OnAssetRepositoryNotReady;

            TryToRequestUsdAsset();
        }

        public IAsset UsdAsset
        {
            get
            {
                if (!IsReady)
                    throw new InvalidOperationException("Cannot access UsdAsset when not ready");

                return _usdAsset;
            }
            // The asset is stored before IsReady is set, so handlers of the readiness change can
            // already read UsdAsset.
            private set
            {
                _usdAsset = value;
                IsReady = true;
            }
        }

        private void OnAssetRepositoryNotReady()
        {
            IsReady = false;
        }

        private void TryToRequestUsdAsset()
        {
            if (!_assetRepository.IsReady)
            {
                return;
            }

            // Uses CancellationToken.None, so these lookups are not cancelled by this class;
            // Dispose only unsubscribes from the repository events.
            _assetRepository.GetAssetByNameAsync("USD", CancellationToken.None)
               .OnSuccess(r => UsdAsset = r.Asset.NotNull());
        }

        public void Dispose()
        {
            _assetRepository.Ready -= TryToRequestUsdAsset;
            _assetRepository.NotReady -= OnAssetRepositoryNotReady;
        }
    }
}
