using System;

namespace Mobile.Domain.Chat
{
    public interface IChatUnreadMessageCountValueSource
    {
    }
}
