/*
 * Uploads a file's name and content to CId and returns the server's file id, or null when the
 * request does not succeed.
 */
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Protobuf.CId.Messages;
using Core.Tools.Cancellation;
using Mobile.Domain.Chat.Attachments;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.Extensions;
using Mobile.Domain.Services.Files;

namespace Mobile.Infrastructure.CId.Chat
{
	/// <summary>
	/// Uploads a chat attachment to CId once CId is ready.
	/// </summary>
	[Export(InstanceKind.SingleInstancePerDependency, typeof(IChatUploadAttachmentService))]
	public class ChatUploadAttachmentService : IChatUploadAttachmentService
	{
		private readonly ICIdCommunicator _cIdCommunicator;

		public ChatUploadAttachmentService(ICIdCommunicator cIdCommunicator)
		{
			_cIdCommunicator = cIdCommunicator;
		}

		public async Task<long?> UploadAsync(IFile file, IPublicCancellationToken cancellationToken)
		{
			// The communicator's readiness is awaited before the request is sent.
			await _cIdCommunicator.ReadyAsync(cancellationToken);
			var result = await _cIdCommunicator.SendRequestAsTask<ProtoCIDFileUploadRes>(
				new ProtoCIDFileUploadReq { FileName = file.Name, Content = file.Data }, cancellationToken);
			// A null result and a result whose Succeed is not true both give null, which
			// SendChatMessageService treats as a failed upload.
			return result?.Succeed == true ? result.Response.FileId : (long?)null;
		}
	}
}
