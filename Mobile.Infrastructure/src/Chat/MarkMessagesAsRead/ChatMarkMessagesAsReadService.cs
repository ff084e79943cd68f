/*
 * Sends CId the id of the newest message in the all-messages repository as the last one read and,
 * when CId confirms, clears the unread repository up to that id. _lastMarkedMessageId remembers
 * the highest id already sent, so repeat calls with no newer message send nothing. A failed
 * request resets it to 0, so the next call sends again.
 */
using System.Linq;
using Core.Container.Attributes;
using Core.Protobuf.CId.Messages;
using Core.Tools.Cancellation;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Chat;
using Mobile.Domain.CId.Authentication;

namespace Mobile.Infrastructure.Chat.MarkMessagesAsRead
{
	/// <summary>
	/// Tells CId that the chat was read up to the newest message held, once per new newest message,
	/// and clears the unread messages up to it.
	/// Ready while CId is ready.
	/// </summary>
	[Export(InstanceKind.Singleton, typeof(IChatMarkMessagesAsReadService))]
	public class ChatMarkMessagesAsReadService : ReadyStatusWrapper, IChatMarkMessagesAsReadService
	{
		private readonly IAllChatMessageRepository _allChatMessageRepository;
		private readonly ICIdCommunicator _cIdCommunicator;
		private readonly IUnreadChatMessageRepository _unreadChatMessageRepository;
		/// <summary>
		/// 0 before the first send and again after a failed send.
		/// </summary>
		private long _lastMarkedMessageId;

		public ChatMarkMessagesAsReadService(ICIdCommunicator cIdCommunicator, IAllChatMessageRepository allChatMessageRepository,
			IUnreadChatMessageRepository unreadChatMessageRepository)
			: base(cIdCommunicator)
		{
			_cIdCommunicator = cIdCommunicator;
			_allChatMessageRepository = allChatMessageRepository;
			_unreadChatMessageRepository = unreadChatMessageRepository;
		}

		public async void TryToMarkMessagesAsRead()
		{
			if (!IsReady || _allChatMessageRepository.Messages.Count == 0)
				return;

			// Example: ids 5, 9 and 7 give 9; if 9 is already marked, the call returns here.
			var newestMessageId = _allChatMessageRepository.Messages.Max(message => message.Id);
			if (newestMessageId <= _lastMarkedMessageId)
				return;

			// Set before the await, so a second call made during the request with the same newest
			// id returns early instead of sending twice.
			_lastMarkedMessageId = newestMessageId;
			var result = await _cIdCommunicator.SendRequestAsTask<ProtoCIDSetMessageReadRes>(
				new ProtoCIDSetMessageReadReq { LastReadMessageId = newestMessageId }, PublicCancellationToken.None);
			if (result?.Succeed == true)
			{
				_unreadChatMessageRepository.MarkReadUpTo(newestMessageId);
			}
			else if (_lastMarkedMessageId == newestMessageId)
			{
				_lastMarkedMessageId = 0;
			}
		}
	}
}
