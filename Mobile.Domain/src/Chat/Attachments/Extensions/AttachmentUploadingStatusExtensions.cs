/*
 * Maps an upload state to an attachment status: InProgress becomes Uploading, Failed stays Failed,
 * and every other state gives null.
 */
namespace Mobile.Domain.Chat.Attachments.Extensions;

public static class AttachmentUploadingStatusExtensions
{
	public static AttachmentStatus? ToAttachmentStatus(this AttachmentUploadingStatus uploadingStatus)
	{
		return uploadingStatus switch
		{
			AttachmentUploadingStatus.InProgress => AttachmentStatus.Uploading, 
			AttachmentUploadingStatus.Failed => AttachmentStatus.Failed, 
			_ => null, 
		};
	}
}
