/*
 * Sends chat text to the broker through CId, optionally with an attachment. An attachment first
 * goes through IChatUploadAttachmentService, and the returned file id is put into the send
 * request. Both public methods end in the private SendAsync, which awaits CId readiness and
 * reports success as a bool.
 */
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Protobuf.CId.Messages;
using Core.Tools.Cancellation;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Chat;
using Mobile.Domain.Chat.Attachments;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.Extensions;
using Mobile.Domain.Services.Files;

namespace Mobile.Infrastructure.CId.Chat
{
	/// <summary>
	/// Sends the trader's chat messages to the broker; an attachment is uploaded first and the
	/// message refers to the uploaded file. Ready while CId is ready.
	/// </summary>
	[Export(InstanceKind.PerContainer, typeof(ISendChatMessageService))]
	public class SendChatMessageService : ReadyStatusWrapper, ISendChatMessageService
	{
		private readonly ICIdCommunicator _cIdCommunicator;
		private readonly IChatUploadAttachmentService _chatUploadAttachmentService;

		/// <summary>
		/// The communicator doubles as the readiness source for the ReadyStatusWrapper base.
		/// </summary>
		public SendChatMessageService(ICIdCommunicator cIdCommunicator, IChatUploadAttachmentService chatUploadAttachmentService)
			: base(cIdCommunicator)
		{
			_cIdCommunicator = cIdCommunicator;
			_chatUploadAttachmentService = chatUploadAttachmentService;
		}

		public Task<bool> SendAsync(string message, IPublicCancellationToken cancellationToken)
		{
			return SendAsync(new ProtoCIDSendMessageToBrokerReq { Text = message }, cancellationToken);
		}

		public async Task<bool> SendWithAttachmentAsync(string message, IFile attachment, IPublicCancellationToken cancellationToken)
		{
			var fileId = await _chatUploadAttachmentService.UploadAsync(attachment, cancellationToken);
			// A failed upload stops here: no message is sent and the caller gets false.
			if (!fileId.HasValue)
				return false;

			return await SendAsync(new ProtoCIDSendMessageToBrokerReq { Text = message, AttachmentFileId = fileId.Value }, cancellationToken);
		}

		private async Task<bool> SendAsync(ProtoCIDSendMessageToBrokerReq request, IPublicCancellationToken cancellationToken)
		{
			// Awaited on every send; with an attachment, the upload has already awaited readiness
			// once.
			await _cIdCommunicator.ReadyAsync(cancellationToken);
			var result = await _cIdCommunicator.SendRequestAsTask<ProtoCIDSendMessageToBrokerRes>(request, cancellationToken);
			// A null result counts as a failure, just like an explicitly unsuccessful one.
			return result?.Succeed == true;
		}
	}
}
