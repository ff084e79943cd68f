/*
 * Builds an attachment's file name from the name without its extension, an underscore, the
 * attachment id and the original extension. Path.GetExtension keeps the leading dot, so none is
 * added here.
 */
using System.IO;
using Core.Container.Attributes;
using Core.Tools.Extensions;

namespace Mobile.ViewModels.Apps.ChatApp.Attachments
{
	[Export(typeof(IChatAttachmentFileNameProvider))]
	public class ChatAttachmentFileNameProvider : IChatAttachmentFileNameProvider
	{
		public string GetFileName(long attachmentId, string attachmentName)
		{
			string extension = Path.GetExtension(attachmentName);
			string filename = attachmentName.GetFileNameWithoutExtension();
			return $"{filename}_{attachmentId}{extension}";
		}
	}
}
