using System;
using Mobile.Domain.Chat;
using Mobile.ViewModels.Apps.ChatApp;

namespace Mobile.Infrastructure.Chat.MarkMessagesAsRead
{
	/// <summary>
	/// While the chat is open, marks the messages as read at once, whenever messages change and
	/// whenever the marking service becomes ready.
	/// </summary>
	public class ChatMarkMessagesAsReadMonitor : IChatMarkMessagesAsReadMonitor
	{
		private readonly IChatMarkMessagesAsReadService _markMessagesAsReadService;
		private readonly IAllChatMessageRepository _allChatMessageRepository;

		public ChatMarkMessagesAsReadMonitor(IChatMarkMessagesAsReadService markMessagesAsReadService,
			IAllChatMessageRepository allChatMessageRepository)
		{
			_markMessagesAsReadService = markMessagesAsReadService;
			_allChatMessageRepository = allChatMessageRepository;
			_markMessagesAsReadService.Ready += MarkMessagesAsRead;
			_allChatMessageRepository.Messages.Changed += MarkMessagesAsRead;
			MarkMessagesAsRead();
		}

		public void Dispose()
		{
			_markMessagesAsReadService.Ready -= MarkMessagesAsRead;
			_allChatMessageRepository.Messages.Changed -= MarkMessagesAsRead;
		}

		private void MarkMessagesAsRead()
		{
			if (_markMessagesAsReadService.IsReady)
			{
				_markMessagesAsReadService.TryToMarkMessagesAsRead();
			}
		}
	}
}
