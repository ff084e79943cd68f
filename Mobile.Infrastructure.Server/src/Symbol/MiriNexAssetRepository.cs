/*
 * Keeps the assets of the latest list from the asset loader in two tables, one keyed by id and one
 * by name ignoring case, and answers lookups through promises. Each lookup becomes a completion
 * action that runs at once while the repository is ready and is queued otherwise. A loaded list
 * rebuilds both tables, sets ready, and then runs and empties the queue.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Core.Container.Attributes;
using Core.Tools.Threading;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Connection;
using Mobile.Domain.Promises;
using Mobile.Domain.Repositories.Assets;
using Mobile.Domain.Symbols;

namespace Mobile.Infrastructure.Server.Symbol
{
	/// <summary>
	/// Holds the assets of the last loaded list. It is ready from the first list until the server
	/// connection is lost; a lookup made before that waits for the list. An unknown asset gives a
	/// failed result.
	/// </summary>
	[Export(InstanceKind.Singleton, typeof(IAssetRepository))]
	public sealed class MiriNexAssetRepository : ReadyStatusProviderBase, IAssetRepository, IDisposable
	{
		private readonly IAssetLoader _assetLoader;
		private readonly IServerCommunicator _serverCommunicator;
		private readonly List<Action> _pendingLookups = new List<Action>();
		private Dictionary<long, IAsset> _assetsById = new Dictionary<long, IAsset>();
		private Dictionary<string, IAsset> _assetsByName = new Dictionary<string, IAsset>(StringComparer.OrdinalIgnoreCase);

		public MiriNexAssetRepository(IAssetLoader assetLoader, IServerCommunicator serverCommunicator) : base(ThreadKind.Main)
		{
			_assetLoader = assetLoader;
			_serverCommunicator = serverCommunicator;
			_assetLoader.Loaded += OnAssetsLoaded;
			_serverCommunicator.IsReadyChanged += OnServerCommunicatorIsReadyChanged;
		}

		public IPromise<GetAssetPromiseResult> GetAssetByNameAsync(string assetName, CancellationToken cancellationToken = default)
		{
			// A null name is searched as the empty string, because Dictionary throws on a null
			// key.
			return Lookup(() => _assetsByName.TryGetValue(assetName ?? string.Empty, out var asset) ? asset : null, cancellationToken);
		}

		public IPromise<GetAssetPromiseResult> GetAssetByIdAsync(long assetId, CancellationToken cancellationToken = default)
		{
			return Lookup(() => _assetsById.TryGetValue(assetId, out var asset) ? asset : null, cancellationToken);
		}

		public bool Contains(IAsset asset)
		{
			// Matches by id, not by reference, and does not wait for readiness.
			return asset != null && _assetsById.ContainsKey(asset.Info.Id);
		}

		private IPromise<GetAssetPromiseResult> Lookup(Func<IAsset> find, CancellationToken cancellationToken)
		{
			var promise = new Promise<GetAssetPromiseResult>(cancellationToken);
			Action complete = () =>
			{
				// find runs at this point, so a queued lookup searches the tables of the list that
				// made the repository ready.
				var asset = find();
				promise.RaiseCompleted(new GetAssetPromiseResult(asset != null, asset));
			};

			if (IsReady)
			{
				complete();
			}
			else
			{
				_pendingLookups.Add(complete);
			}

			return promise;
		}

		private void OnAssetsLoaded(IEnumerable<IAsset> assets)
		{
			// An asset keeps its first object: symbols and accounts hold it, and conversions compare assets by reference.
			var assetList = assets.Select(a => _assetsById.TryGetValue(a.Info.Id, out var kept) ? kept : a).ToList();
			// GroupBy then First keeps the earlier of two assets with the same id, since
			// ToDictionary throws on duplicate keys.
			_assetsById = assetList.GroupBy(a => a.Info.Id).ToDictionary(g => g.Key, g => g.First());
			_assetsByName = assetList.GroupBy(a => a.Name, StringComparer.OrdinalIgnoreCase)
				.ToDictionary(g => g.Key, g => g.First(), StringComparer.OrdinalIgnoreCase);
			// Set after both tables are built and before the queue runs, so every queued
			// completion finds the new assets.
			IsReady = true;

			var pending = _pendingLookups.ToArray();
			_pendingLookups.Clear();
			foreach (var lookup in pending)
			{
				lookup();
			}
		}

		private void OnServerCommunicatorIsReadyChanged()
		{
			// Getting the connection back does not set ready again; that waits for the next list.
			if (!_serverCommunicator.IsReady)
			{
				IsReady = false;
			}
		}

		public void Dispose()
		{
			_assetLoader.Loaded -= OnAssetsLoaded;
			_serverCommunicator.IsReadyChanged -= OnServerCommunicatorIsReadyChanged;
		}
	}
}
