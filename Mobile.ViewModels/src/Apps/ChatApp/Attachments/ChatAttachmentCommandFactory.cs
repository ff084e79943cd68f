/*
 * Exported factory that keeps the handler factory and the cancellation token factory it receives,
 * so callers only supply the per-command adapter, compressor and callback.
 */
using System;
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Mobile.Domain.Services.Files;
using Mobile.ViewModels.Apps.ChatApp.Attachments.AttachmentHandler;
using Mobile.ViewModels.Services.Files.Compressors;

namespace Mobile.ViewModels.Apps.ChatApp.Attachments
{
	[Export(typeof(IChatAttachmentCommandFactory))]
	public class ChatAttachmentCommandFactory : IChatAttachmentCommandFactory
	{
		private readonly IFactory<IFileAdapter, IFileCompressor, IChatAttachmentHandler> _chatAttachmentHandlerFactory;
		private readonly IPrivateCancellationTokenFactory _privateCancellationTokenFactory;

		public ChatAttachmentCommandFactory(IFactory<IFileAdapter, IFileCompressor, IChatAttachmentHandler> chatAttachmentHandlerFactory,
			IPrivateCancellationTokenFactory privateCancellationTokenFactory)
		{
			_chatAttachmentHandlerFactory = chatAttachmentHandlerFactory;
			_privateCancellationTokenFactory = privateCancellationTokenFactory;
		}

		/// <summary>
		/// Each call builds a separate ChatAttachmentCommand, and through it a handler from the
		/// handler factory's Create call, bound to this adapter and compressor. actionOnSucceed is
		/// forwarded unchanged to the command's base class.
		/// </summary>
		public IChatAttachmentCommand Create(IFileAdapter adapter, IFileCompressor compressor, Action actionOnSucceed)
		{
			return new ChatAttachmentCommand(adapter, compressor, actionOnSucceed, _chatAttachmentHandlerFactory,
				_privateCancellationTokenFactory);
		}
	}
}
