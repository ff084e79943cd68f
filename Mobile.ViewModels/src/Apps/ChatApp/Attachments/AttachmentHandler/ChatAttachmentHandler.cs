/*
 * Chat-specific attachment handler. All constructor services except the last-attachment service go
 * to the base, and this class only overrides Handle. Handle stores the attachment in the shared
 * last-attachment service, whose setter raises Changed for its listeners.
 */
using System.Threading.Tasks;
using Core.Tools.Cancellation;
using Mobile.Domain.Services;
using Mobile.Domain.Services.Files;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.Services.Files.AttachmentHandlers;
using Mobile.ViewModels.Services.Files.Compressors;

namespace Mobile.ViewModels.Apps.ChatApp.Attachments.AttachmentHandler
{
    public sealed class ChatAttachmentHandler : AttachmentHandlerBase, IChatAttachmentHandler
    {
        private readonly ILastChatAttachmentService _lastChatAttachmentService;

        public ChatAttachmentHandler(IFileAdapter fileAdapter,
                                     IFileCompressor fileCompressor,
                                     ILastChatAttachmentService lastChatAttachmentService,
                                     IAttachmentValidationService attachmentValidationService,
                                     IAppPermissionsService appPermissionsService,
                                     IDialogService dialogService) :
            base(fileAdapter, fileCompressor, attachmentValidationService, appPermissionsService, dialogService)
        {
            _lastChatAttachmentService = lastChatAttachmentService;
        }

        /// <summary>
        /// Completes synchronously and never checks the token, so every file that reaches this
        /// method is stored, replacing the previous one.
        /// </summary>
        protected override Task Handle(IFile attachment, IPublicCancellationToken token)
        {
            _lastChatAttachmentService.LastAttachment = attachment;
            return Task.CompletedTask;
        }
    }
}
