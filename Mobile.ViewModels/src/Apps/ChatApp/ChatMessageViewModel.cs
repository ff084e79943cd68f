/*
 * Base class for chat message view models. It keeps the message and converts its UTC creation time
 * to user time once, at construction. It creates an attachment view model only when the message
 * has an attachment.
 */
using System;
using Core.Container;
using Mobile.Domain.Chat;
using Mobile.Domain.User;
using Mobile.ViewModels.Apps.ChatApp.Attachments;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps.ChatApp
{
	public abstract class ChatMessageViewModel : ViewModel, IChatMessageViewModel
	{
		protected ChatMessageViewModel(IChatMessage message,
			IUserTimeOffsetService userTimeOffsetService,
			IFactory<IChatMessageAttachment, IChatMessageAttachmentViewModel>
				chatMessageAttachmentViewModelFactory)
		{
			Message = message;
			CreateTimestamp = userTimeOffsetService.UtcToUserTime(Message.UtcCreateTimestamp);
			var attachment = message.Attachment;
			if (attachment != null)
			{
				AttachmentViewModel = chatMessageAttachmentViewModelFactory.Create(attachment);
			}
		}

		public IChatMessage Message { get; }

		public DateTime CreateTimestamp { get; }

		public IChatMessageAttachmentViewModel AttachmentViewModel { get; }

		/// <summary>
		/// Disposes the attachment view model if one was created. Overrides must call base to
		/// release it.
		/// </summary>
		public virtual void Dispose()
		{
			AttachmentViewModel?.Dispose();
		}
	}
}
