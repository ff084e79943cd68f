/*
 * Fetches chat history from the CId communicator in pages of MessagesPerRequest and turns each
 * protobuf message into a domain message through the translator. LoadLastMessages asks for the
 * newest page and LoadMore for the page before a given message id. Both go through LoadAsync,
 * which first waits until the communicator is ready. Live new-message events arrive through a
 * callback registered in the constructor and go out through AddedOrUpdated until Dispose releases
 * the registration.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Protobuf.CId.Messages;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Chat;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.Extensions;
using Mobile.Infrastructure.CId.Chat;

namespace Mobile.Infrastructure.Chat
{
	/// <summary>
	/// Loads the chat history page by page from CId and reports new messages as they arrive.
	/// Ready while CId is ready. A failed request gives an empty page.
	/// </summary>
	[Export(InstanceKind.CreateNew, typeof(IChatMessageLoader))]
	public class ChatMessageLoader : ReadyStatusWrapper, IChatMessageLoader
	{
		/// <summary>
		/// Sent as Limit in both the first request and every follow-up request.
		/// </summary>
		private const int MessagesPerRequest = 50;
		private readonly ICIdCommunicator _cIdCommunicator;
		private readonly IDisposable _newMessageSubscription;
		private readonly IProtoCIdMessageToChatMessageTranslator _translator;

		public ChatMessageLoader(ICIdCommunicator cIdCommunicator, IProtoCIdMessageToChatMessageTranslator translator)
			: base(cIdCommunicator)
		{
			_cIdCommunicator = cIdCommunicator;
			_translator = translator;
			// Registered at construction, so new-message events can be raised before any history
			// has been loaded.
			_newMessageSubscription = cIdCommunicator.RegisterCallback<ProtoCIDNewMessageEvent>(OnNewMessage);
		}

		/// <summary>
		/// True only while a LoadMore call is awaiting; the finally resets it even when the request
		/// throws or is cancelled.
		/// </summary>
		public bool IsLoadingMore { get; private set; }

		public event Action<IChatMessage> AddedOrUpdated;

		public Task<IChatMessage[]> LoadLastMessages(IPublicCancellationToken cancellationToken)
		{
			// Only Limit is set; LastMessageId keeps its default, which is what separates this
			// request from LoadMore's.
			return LoadAsync(new ProtoCIDGetMessageHistoryReq { Limit = MessagesPerRequest }, cancellationToken);
		}

		public async Task<IChatMessage[]> LoadMore(long lastMessageId, IPublicCancellationToken cancellationToken)
		{
			IsLoadingMore = true;
			try
			{
				return await LoadAsync(new ProtoCIDGetMessageHistoryReq { LastMessageId = lastMessageId, Limit = MessagesPerRequest }, cancellationToken);
			}
			finally
			{
				IsLoadingMore = false;
			}
		}

		public override void Dispose()
		{
			// The callback is released before the base teardown runs.
			_newMessageSubscription.Dispose();
			base.Dispose();
		}

		private async Task<IChatMessage[]> LoadAsync(ProtoCIDGetMessageHistoryReq request, IPublicCancellationToken cancellationToken)
		{
			await _cIdCommunicator.ReadyAsync(cancellationToken);
			var result = await _cIdCommunicator.SendRequestAsTask<ProtoCIDGetMessageHistoryRes>(request, cancellationToken);
			// A null result and a result whose Succeed is not true both give an empty array, so
			// callers see an empty page either way.
			return result?.Succeed == true
				? result.Response.Message.Select(_translator.ToDomain).ToArray()
				: Array.Empty<IChatMessage>();
		}

		private void OnNewMessage(ProtoCIDNewMessageEvent newMessageEvent, string cmdId)
		{
			// Events that carry no message are dropped without raising AddedOrUpdated.
			if (newMessageEvent.Message != null)
			{
				AddedOrUpdated.Raise(_translator.ToDomain(newMessageEvent.Message));
			}
		}
	}
}
