/*
 * Loads assets from the server and passes them to subscribers instead of storing them. A load runs
 * at construction when the connection is already ready, and again on every change to ready. Each
 * successful ProtoAssetListRes is translated into an array and raised through Loaded; other
 * responses and failures raise nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Container.Attributes;
using Core.Protobuf.Server.Common;
using Core.Tools.Extensions;
using Mobile.Domain.Connection;
using Mobile.Domain.Promises;
using Mobile.Domain.Symbols;

namespace Mobile.Infrastructure.Server.Symbol
{
	/// <summary>
	/// Requests the asset list each time the server connection becomes ready and raises Loaded
	/// with the translated assets.
	/// </summary>
	[Export(InstanceKind.Singleton, typeof(IAssetLoader))]
	public sealed class AssetLoader : IAssetLoader, IDisposable
	{
		private readonly IAssetTranslator _assetTranslator;
		private readonly IServerCommunicator _serverCommunicator;

		public AssetLoader(IServerCommunicator serverCommunicator, IAssetTranslator assetTranslator)
		{
			_serverCommunicator = serverCommunicator;
			_assetTranslator = assetTranslator;
			_serverCommunicator.IsReadyChanged += OnServerCommunicatorIsReadyChanged;

			// A subscriber added after a load has run gets nothing until the next change to ready.
			if (_serverCommunicator.IsReady)
			{
				Load();
			}
		}

		/// <summary>
		/// Raised with the full translated list on every successful load, including each reload
		/// after a reconnect.
		/// </summary>
		public event Action<IEnumerable<IAsset>> Loaded;

		private void OnServerCommunicatorIsReadyChanged()
		{
			if (_serverCommunicator.IsReady)
			{
				Load();
			}
		}

		private void Load()
		{
			_serverCommunicator.SendRequestAsPromise(new ProtoAssetListReq()).OnSuccess(result =>
			{
				if (result.Response is ProtoAssetListRes response)
				{
					Loaded.Raise(response.Asset.Select(_assetTranslator.ToDomain).ToArray());
				}
			});
		}

		public void Dispose()
		{
			_serverCommunicator.IsReadyChanged -= OnServerCommunicatorIsReadyChanged;
		}
	}
}
