using System;

namespace Mobile.Domain.Chat
{
    /// <summary>Chat messages from the broker that arrived after the last read mark.</summary>
    public interface IUnreadChatMessageRepository
    {
        int UnreadCount { get; }

        event Action UnreadCountChanged;

        void MarkReadUpTo(long messageId);
    }
}
