/*
 * Supplies the deposit asset for a requested ID, loading it from the asset repository once an ID
 * is set and the repository is ready. A new ID, or the repository turning not ready, makes the
 * provider not ready until the asset arrives. NotReady also forgets the ID, so a later Ready loads
 * nothing until SetDepositAssetId is called again.
 */
using System.Threading;
using Core.Container.Attributes;
using Core.Tools.Threading;
using Core.Tools.Threading.Asserts;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Assets.DepositAsset;
using Mobile.Domain.Extensions;
using Mobile.Domain.Promises;
using Mobile.Domain.Repositories.Assets;
using Mobile.Domain.Symbols;

namespace Mobile.Infrastructure.Server.Repositories.Assets
{
	[Export(typeof(IDepositAssetProvider), typeof(IManagedDepositAssetProvider))]
	public class DepositAssetProvider : ReadyStatusProviderBase, IManagedDepositAssetProvider
	{
		private readonly IAssetRepository _assetRepository;
		private long? _assetId;
		private IAsset _depositAsset;

		public DepositAssetProvider(IAssetRepository assetRepository) : base(ThreadKind.Main)
		{
			_assetRepository = assetRepository;
			_assetRepository.NotReady += OnAssetRepositoryNotReady;
			_assetRepository.Ready += OnAssetRepositoryReady;
		}

		public IAsset DepositAsset
		{
			get
			{
				ThreadAssert.IsMain();

				// Reading before the asset has arrived throws instead of returning null.
				if (!IsReady)
				{
					throw new System.InvalidOperationException("DepositAsset is accessed when DepositAssetProvider is Not Ready");
				}

				return _depositAsset;
			}
		}

		public void SetDepositAssetId(long assetId)
		{
			ThreadAssert.IsMain();

			// Repeating the current ID keeps the loaded asset and issues no request. After a
			// NotReady reset the ID is null, so the same ID loads again.
			if (assetId == _assetId)
			{
				return;
			}

			IsReady = false;
			_assetId = assetId;
			LoadAssetIfNeeded();
		}

		private void OnAssetRepositoryReady()
		{
			LoadAssetIfNeeded();
		}

		private void LoadAssetIfNeeded()
		{
			if (!_assetId.HasValue || _assetRepository.IsNotReady())
			{
				return;
			}

			var requestedAssetId = _assetId.Value;
			_assetRepository.GetAssetByIdAsync(requestedAssetId, CancellationToken.None).OnSuccess(r =>
			{
				// A response is used only if the ID is unchanged since the request and the
				// repository is still ready, so a late answer for an earlier ID is dropped.
				if (_assetId == requestedAssetId && !_assetRepository.IsNotReady())
				{
					OnAssetReceived(r.Asset);
				}
			});
		}

		private void OnAssetRepositoryNotReady()
		{
			_depositAsset = null;
			_assetId = null;
			IsReady = false;
		}

		private void OnAssetReceived(IAsset asset)
		{
			_depositAsset = asset;
			IsReady = true;
		}

		public void Dispose()
		{
			_assetRepository.NotReady -= OnAssetRepositoryNotReady;
			_assetRepository.Ready -= OnAssetRepositoryReady;
		}
	}
}
