/*
 * Stores chat attachments in the media store downloads collection and keeps a file-name-to-URI map
 * in a lazily created memento. SaveAsync adds the file and records its URI. FileExists,
 * GetContentAsync and PrepareFileToOpen look up the URI by file name. Opening copies the content
 * into a temporary shared file.
 */
using System.Threading.Tasks;
using Mobile.Domain.Chat.Attachments;
using Mobile.Droid.Infrastructure.Services.File;

namespace Mobile.Droid.Infrastructure.Chat.Attachments
{
  public class MediaStoreDroidChatAttachmentStorage : IChatAttachmentStorage
  {
    private readonly IMediaStoreDownloadsCollectionService _mediaStoreDownloadsCollectionService;

    private readonly System.Lazy<ChatAttachmentsMemento> _memento;
    
    private readonly ITemporarySharedFilesService _temporarySharedFilesService;

    public MediaStoreDroidChatAttachmentStorage(ITemporarySharedFilesService temporarySharedFilesService,
      IMediaStoreDownloadsCollectionService mediaStoreDownloadsCollectionService, System.Lazy<ChatAttachmentsMemento> memento)
    {
      _temporarySharedFilesService = temporarySharedFilesService;
      _mediaStoreDownloadsCollectionService = mediaStoreDownloadsCollectionService;
      _memento = memento;
    }

    public async Task SaveAsync(string fileName, byte[] bytes)
    {
      var fileUri = await _mediaStoreDownloadsCollectionService.AddFile(fileName, bytes);

      // A null URI means the add failed. The memento is left unchanged, so later lookups for this
      // name still miss.
      if (fileUri is null)
      {
        return;
      }
      
      // The indexer assignment replaces any URI saved earlier under the same name.
      _memento.Value.Attachments[fileName] = fileUri;
    }

    public bool FileExists(string fileName)
    {
      var fileUri = GetFileUri(fileName);

      if (fileUri is null)
      {
        return false;
      }
      
      // A recorded URI may no longer be available, so the collection is asked instead of relying
      // on the map.
      return _mediaStoreDownloadsCollectionService.IsUriAvailable(fileUri);
    }

    public async Task<string> PrepareFileToOpen(string fileName)
    {
      var content = await GetContentAsync(fileName);
      
      if (content is null)
      {
        return null;
      }
      
      // Uses the default overrideFile value of false.
      return await _temporarySharedFilesService.CreateTemporaryFile(fileName, content);
    }

    public async Task<byte[]> GetContentAsync(string fileName)
    {
      var fileUri = GetFileUri(fileName);

      if (fileUri == null)
      {
        return null;
      }
      
      return await _mediaStoreDownloadsCollectionService.GetContent(fileUri);
    }

    private string GetFileUri(string fileName)
    {
      var memento = _memento.Value;

      // An unknown name gives null, which every caller treats as absent.
      if (!memento.Attachments.ContainsKey(fileName))
      {
        return null;
      }
      
      return memento.Attachments[fileName];
    }
  }
}
