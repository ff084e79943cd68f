/*
 * Read-only id, name and size of a file attached to a chat message.
 */
using System;

namespace Mobile.Domain.Chat
{
    public interface IChatMessageAttachment
    {
        long Id { get; }

        string Name { get; }

        long Size { get; }
    }
}
