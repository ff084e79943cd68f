using Core.Container.Attributes;
using Core.Protobuf.CId.Messages;
using Core.Tools.Time;
using Mobile.Domain.Chat;

namespace Mobile.Infrastructure.CId.Chat
{
	/// <summary>
	/// A message with a manager id was written by the broker's manager, any other by the trader.
	/// A message carries an attachment when it names a file.
	/// </summary>
	[Export(InstanceKind.Singleton, typeof(IProtoCIdMessageToChatMessageTranslator))]
	public class ProtoCIdMessageToChatMessageTranslator : IProtoCIdMessageToChatMessageTranslator
	{
		public IChatMessage ToDomain(ProtoCIDMessage protoCidMessage)
		{
			var attachment = protoCidMessage.AttachmentFileId != 0
				? new ChatMessageAttachment(protoCidMessage.AttachmentFileId, protoCidMessage.AttachmentFileName, protoCidMessage.AttachmentFileSize)
				: null;
			var sender = protoCidMessage.ShouldSerializeManagerId() ? ChatMessageSender.Manager : ChatMessageSender.Trader;

			return new ChatMessage(protoCidMessage.MessageId, protoCidMessage.Text, attachment,
				UnixTimeFormatHelper.GetDateTimeFromMilliseconds(protoCidMessage.UtcCreateTimestamp), sender);
		}
	}
}
