using System;

namespace Mobile.Domain.Chat
{
    public interface IChatMessageAttachment
    {
    }
}
