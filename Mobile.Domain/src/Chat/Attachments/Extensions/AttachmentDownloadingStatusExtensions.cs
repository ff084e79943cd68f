/*
 * Maps a download state to an attachment status: InProgress becomes Uploading, Failed stays
 * Failed, and every other state gives null, meaning no status.
 */
namespace Mobile.Domain.Chat.Attachments.Extensions;

public static class AttachmentDownloadingStatusExtensions
{
	public static AttachmentStatus? ToAttachmentStatus(this AttachmentDownloadingStatus uploadingStatus)
	{
		return uploadingStatus switch
		{
			AttachmentDownloadingStatus.InProgress => AttachmentStatus.Uploading, 
			AttachmentDownloadingStatus.Failed => AttachmentStatus.Failed, 
			_ => null, 
		};
	}
}
