/*
 * View model for messages sent by the trader. It adds nothing to the base class, which handles
 * timestamp conversion and attachment view model creation.
 */
using Core.Container;
using Mobile.Domain.Chat;
using Mobile.Domain.User;
using Mobile.ViewModels.Apps.ChatApp.Attachments;

namespace Mobile.ViewModels.Apps.ChatApp
{
	public class TraderChatMessageViewModel : ChatMessageViewModel, ITraderChatMessageViewModel
	{
		public TraderChatMessageViewModel(IChatMessage message,
			IUserTimeOffsetService userTimeOffsetService,
			IFactory<IChatMessageAttachment, IChatMessageAttachmentViewModel> chatMessageAttachmentViewModelFactory)
			: base(message, userTimeOffsetService, chatMessageAttachmentViewModelFactory)
		{
		}
	}
}
