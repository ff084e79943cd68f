/*
 * Immutable chat message with id, text, sender, creation time in UTC and an optional attachment,
 * all fixed by the constructor; equality is by reference, not by value.
 */
using System;
using Mobile.Domain.Instrumentation;

namespace Mobile.Domain.Chat;

public class ChatMessage : IChatMessage, IDomainObjectWithId
{
	public ChatMessage(long id, string text, IChatMessageAttachment attachment, DateTime utcCreateTimestamp, ChatMessageSender sender)
	{
		Id = id;
		Text = text;
		UtcCreateTimestamp = utcCreateTimestamp;
		Sender = sender;
		Attachment = attachment;
	}

	public long Id { get; }

	public string Text { get; }

	public ChatMessageSender Sender { get; }

	public DateTime UtcCreateTimestamp { get; }

	public IChatMessageAttachment Attachment { get; }
}
