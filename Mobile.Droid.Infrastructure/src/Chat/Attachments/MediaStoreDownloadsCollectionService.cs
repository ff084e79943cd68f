using System.IO;
using System.Threading.Tasks;
using Android.Content;
using Android.Provider;
using Core.Tools.Application.Instrumentation.Log;
using Uri = Android.Net.Uri;

namespace Mobile.Droid.Infrastructure.Chat.Attachments
{
  /// <summary>
  /// Files in the shared Downloads collection of the MediaStore, addressed by the URI the store
  /// gave when each was added.
  /// </summary>
  public class MediaStoreDownloadsCollectionService : IMediaStoreDownloadsCollectionService
  {
    private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(MediaStoreDownloadsCollectionService));

    private static ContentResolver ContentResolver => Android.App.Application.Context.ContentResolver;

    /// <summary>
    /// Null when the store refuses the file.
    /// </summary>
    public async Task<string> AddFile(string fileName, byte[] bytes)
    {
      var values = new ContentValues();
      values.Put(MediaStore.IMediaColumns.DisplayName, fileName);

      var uri = ContentResolver.Insert(MediaStore.Downloads.ExternalContentUri, values);
      if (uri == null)
      {
        _logger.Info($"MediaStore refused {fileName}");
        return null;
      }

      using (var stream = ContentResolver.OpenOutputStream(uri))
      {
        await stream.WriteAsync(bytes, 0, bytes.Length);
      }

      return uri.ToString();
    }

    /// <summary>
    /// False when the file was deleted or moved since it was added.
    /// </summary>
    public bool IsUriAvailable(string uri)
    {
      try
      {
        using (ContentResolver.OpenInputStream(Uri.Parse(uri)))
        {
          return true;
        }
      }
      catch (System.Exception e)
      {
        // Android throws its own FileNotFoundException here, which is no System.IO one.
        _logger.Info($"{uri} is not available: {e.Message}");
        return false;
      }
    }

    public async Task<byte[]> GetContent(string uri)
    {
      using (var stream = ContentResolver.OpenInputStream(Uri.Parse(uri)))
      using (var memory = new MemoryStream())
      {
        await stream.CopyToAsync(memory);
        return memory.ToArray();
      }
    }
  }
}
