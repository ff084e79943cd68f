using System.Threading.Tasks;
using Core.Tools.Application.Instrumentation.Log;
using Mobile.Droid.miriNex.Infrastructure.Chat;
using Mobile.Infrastructure.Chat.Attachments;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.Droid.Infrastructure.Chat.Attachments
{
  public class DroidSharedAttachmentUriParser : SharedAttachmentUriParser
  {
    private readonly IDroidSharedAttachmentReader _sharedAttachmentReader;

    private readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(DroidSharedAttachmentUriParser));
    

    public DroidSharedAttachmentUriParser(IDroidSharedAttachmentReader sharedAttachmentReader, IMultiAppBackStackService multiAppBackStackService) : base(multiAppBackStackService)
    {
      _sharedAttachmentReader = sharedAttachmentReader;
    }

    public override async Task<IBackStackConfiguration> ParseAsync(string attachmentUri)
    {
      if (!attachmentUri.StartsWith("content://"))
      {
        return null;
      }
      
      var file = _sharedAttachmentReader.GetFile(attachmentUri);
    
      if (file == null)
      {
        return null;
      }

      // Null means not handled, while an empty back stack means handled with nothing to open.
      // Callers can tell the two apart.
      if (_sharedAttachmentReader.IsOctetStream(attachmentUri))
      {
        _logger.Info($"Attachment is octet stream: {attachmentUri}. Skip binary file, return empty backstack.");
        return CreateEmptyBackStack();
      }
      
      return await CreateBackStackConfiguration(attachmentUri);
    }

    private IBackStackConfiguration CreateEmptyBackStack()
    {
      // Zero items, not null.
      return new BackStackConfiguration(new BackStackConfigurationItem[0]);
    }
  }
}
