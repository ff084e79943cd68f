/*
 * Chat version of the attachment command. The constructor asks the injected factory for a chat
 * attachment handler bound to the given file adapter and compressor. It passes that handler, the
 * success callback and the cancellation token factory to AttachmentCommandBase.
 */
using System;
using Core.Container;
using Core.Tools.Cancellation;
using Mobile.Domain.Services.Files;
using Mobile.ViewModels.Apps.ChatApp.Attachments;
using Mobile.ViewModels.Apps.ChatApp.Attachments.AttachmentHandler;
using Mobile.ViewModels.Services.Files;
using Mobile.ViewModels.Services.Files.Compressors;

namespace Mobile.ViewModels.Apps.ChatApp.Attachments
{
	public class ChatAttachmentCommand : AttachmentCommandBase, IChatAttachmentCommand
	{
		public ChatAttachmentCommand(IFileAdapter fileAdapter, IFileCompressor fileCompressor, Action actionOnSucceed,
			IFactory<IFileAdapter, IFileCompressor, IChatAttachmentHandler> chatAttachmentHandlerFactory,
			IPrivateCancellationTokenFactory privateCancellationTokenFactory)
			: base(actionOnSucceed, chatAttachmentHandlerFactory.Create(fileAdapter, fileCompressor),
				privateCancellationTokenFactory)
		{
		}
	}
}
