/*
 * Requests blotter item pages from the CId communicator and translates them. LoadNewest asks for
 * the configured page size; LoadMore also sends the id to page older than. Both go through
 * LoadAsync, which waits for the communicator to be ready first. Items pushed by the server are
 * translated and raised through AddedOrUpdated, and readiness comes from the ReadyStatusWrapper
 * base built over the communicator.
 */
using System;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Protobuf.Blotter;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Blotter.Events;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.Extensions;
using Mobile.Infrastructure.Blotter.Translators;

namespace Mobile.Infrastructure.Blotter.Items
{
	/// <summary>
	/// Loads blotter pages from CId, newest first, and reports items pushed by the server. Items
	/// of kinds that cannot be translated are left out. Ready while CId is ready.
	/// </summary>
	[Export(InstanceKind.Singleton, typeof(IBlotterItemLoader))]
	public class BlotterItemLoader : ReadyStatusWrapper, IBlotterItemLoader
	{
		private readonly ICIdCommunicator _cIdCommunicator;
		private readonly int _itemsPerRequest;
		private readonly IDisposable _itemEventSubscription;
		private readonly IProtoBlotterItemTranslator _protoBlotterItemTranslator;

		public BlotterItemLoader(ICIdCommunicator cIdCommunicator, IProtoBlotterItemTranslator protoBlotterItemTranslator,
			IBuildConfiguration buildConfiguration)
			: base(cIdCommunicator)
		{
			_cIdCommunicator = cIdCommunicator;
			_protoBlotterItemTranslator = protoBlotterItemTranslator;
			_itemsPerRequest = buildConfiguration.BlotterItemsPerRequest;
			// Registered for the loader's whole life; the registration is disposed in Dispose
			// before the base.
			_itemEventSubscription = cIdCommunicator.RegisterCallback<ProtoBlotterItemEvent>(OnItemEvent);
		}

		public bool IsLoadingMore { get; private set; }

		public event Action<IBlotterItem> AddedOrUpdated;

		public Task<IBlotterItem[]> LoadNewest(IPublicCancellationToken token)
		{
			return LoadAsync(new ProtoBlotterItemListReq { Limit = _itemsPerRequest }, token);
		}

		public async Task<IBlotterItem[]> LoadMore(long oldestId, IPublicCancellationToken token)
		{
			// IsLoadingMore stays true across the whole await and is cleared in finally, even on
			// failure or cancellation. The controller reads it to skip overlapping history
			// requests.
			IsLoadingMore = true;
			try
			{
				return await LoadAsync(new ProtoBlotterItemListReq { OlderThanItemId = oldestId, Limit = _itemsPerRequest }, token);
			}
			finally
			{
				IsLoadingMore = false;
			}
		}

		public override void Dispose()
		{
			_itemEventSubscription.Dispose();
			base.Dispose();
		}

		private async Task<IBlotterItem[]> LoadAsync(ProtoBlotterItemListReq request, IPublicCancellationToken token)
		{
			await _cIdCommunicator.ReadyAsync(token);
			var result = await _cIdCommunicator.SendRequestAsTask<ProtoBlotterItemListRes>(request, token);
			// A null or failed result gives an empty array, which the controller then reads as no
			// more history.
			if (result?.Succeed != true)
				return Array.Empty<IBlotterItem>();

			return await _protoBlotterItemTranslator.TranslateAsync(result.Response.Item.ToArray(), token);
		}

		/// <summary>
		/// A push with no item is ignored, and a translation that yields null is not raised.
		/// Translation here is never canceled.
		/// </summary>
		private async void OnItemEvent(ProtoBlotterItemEvent itemEvent, string cmdId)
		{
			if (itemEvent.Item == null)
				return;

			var item = await _protoBlotterItemTranslator.TranslateAsync(itemEvent.Item, PublicCancellationToken.None);
			if (item != null)
				AddedOrUpdated.Raise(item);
		}
	}
}
