/*
 * A chat message with its id, sender role, UTC creation time and attachment.
 */
using Mobile.Domain.Instrumentation;
using System;

namespace Mobile.Domain.Chat
{
    public interface IChatMessage : IDomainObjectWithId
    {
        long Id { get; }
        ChatMessageSender Sender { get; }
        DateTime UtcCreateTimestamp { get; }
        IChatMessageAttachment Attachment { get; }
    }
}
