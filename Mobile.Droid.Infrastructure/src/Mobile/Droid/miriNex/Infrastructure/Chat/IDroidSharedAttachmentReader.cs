/*
 * Extends the shared attachment reader with a check for octet-stream content at a URI.
 */
using Mobile.Domain.Chat.Attachments;

namespace Mobile.Droid.miriNex.Infrastructure.Chat
{
  public interface IDroidSharedAttachmentReader : ISharedAttachmentReader
  {
    bool IsOctetStream(string uri);
  }
}
