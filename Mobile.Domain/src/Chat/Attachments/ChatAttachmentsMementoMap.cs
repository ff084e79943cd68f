/*
 * Tells the mapper to read and write the memento's dictionary under the name "Attachments" through
 * the getter and setter lambdas given here.
 */
using Core.Mapper.Configuration;

namespace Mobile.Domain.Chat.Attachments;

public class ChatAttachmentsMementoMap : ClassMap<ChatAttachmentsMemento>
{
	public ChatAttachmentsMementoMap()
	{
		Map<System.Collections.Generic.Dictionary<string, string>>("Attachments", (ChatAttachmentsMemento m) => m.Attachments, delegate(ChatAttachmentsMemento m, System.Collections.Generic.Dictionary<string, string> value)
		{
			m.Attachments = value;
		});
	}
}
