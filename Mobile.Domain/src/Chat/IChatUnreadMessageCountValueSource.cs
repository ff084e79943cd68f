using System;

namespace Mobile.Domain.Chat
{
    /// <summary>Number of chat messages the user has not read yet.</summary>
    public interface IChatUnreadMessageCountValueSource : Mobile.Domain.ValueSources.IValueSource<int>
    {
    }
}
