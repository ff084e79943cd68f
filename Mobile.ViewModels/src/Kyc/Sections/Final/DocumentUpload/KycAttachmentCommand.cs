/*
 * Runs the KYC attachment flow as an async command. Each execution first initializes the handler
 * if it is not yet initialized. Then, if the handler reports itself available, the handler obtains
 * and processes a file. One private cancellation token, created with the command, serves every
 * run. Dispose cancels that token and also disposes the handler.
 */
using System.Threading.Tasks;
using Core.Tools.Cancellation;
using Mobile.ViewModels.Commands.Async;
using Mobile.ViewModels.Kyc.Sections.Final.DocumentUpload.AttachmentHandler;

namespace Mobile.ViewModels.Kyc.Sections.Final.DocumentUpload
{
    /// <summary>
    /// Takes or picks a document through its handler (initialized on first use) and uploads it.
    /// </summary>
    public sealed class KycAttachmentCommand : AsyncMobileCommandBase, IKycAttachmentCommand
    {
        private readonly IKycAttachmentHandler _attachmentHandler;
        private readonly IPrivateCancellationToken _privateCancellationToken;

        public KycAttachmentCommand(IKycAttachmentHandler attachmentHandler, IPrivateCancellationTokenFactory privateCancellationTokenFactory)
            : base(true)
        {
            _attachmentHandler = attachmentHandler;
            _privateCancellationToken = privateCancellationTokenFactory.Create();
        }

        protected override async Task ExecuteForMainThread()
        {
            var token = _privateCancellationToken.PublicToken;
            if (!_attachmentHandler.IsInitialized)
            {
                await _attachmentHandler.Initialize(token).HandleCancellation();
            }

            // An unavailable handler makes the execution finish without doing anything further.
            if (_attachmentHandler.IsAvailable)
            {
                await _attachmentHandler.GetAndHandleAsync(token).HandleCancellation();
            }
        }

        public override void Dispose()
        {
            _privateCancellationToken.Cancel();
            _attachmentHandler.Dispose();
            base.Dispose();
        }
    }
}
