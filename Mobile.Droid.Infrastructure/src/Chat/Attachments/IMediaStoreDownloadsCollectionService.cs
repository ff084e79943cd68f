/*
 * Adds files to the media store downloads collection, checks whether a URI is available, and reads
 * content back.
 */
using System.Threading.Tasks;

namespace Mobile.Droid.Infrastructure.Chat.Attachments
{
  public interface IMediaStoreDownloadsCollectionService
  {
    Task<string> AddFile(string fileName, byte[] bytes);
    
    bool IsUriAvailable(string uri);
    
    Task<byte[]> GetContent(string uri);
  }
}
