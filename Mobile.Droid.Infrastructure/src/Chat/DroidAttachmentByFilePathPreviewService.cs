/*
 * Opens a local file for preview through the Xamarin.Essentials launcher. It first asks for
 * storage read permission through the lazily resolved permissions service. If permission is
 * refused, it only logs and returns.
 */
using System;
using System.Threading.Tasks;
using Core.Tools.Application.Instrumentation.Log;
using Mobile.Domain.Chat.Attachments;
using Mobile.Domain.Services;
using Xamarin.Essentials;

namespace Mobile.Droid.Infrastructure.Chat
{
  public sealed class DroidAttachmentByFilePathPreviewService : IAttachmentPreviewService
  {
    private readonly Lazy<IAppPermissionsService> _appPermissionsService;

    private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(DroidAttachmentByFilePathPreviewService));

    public DroidAttachmentByFilePathPreviewService(Lazy<IAppPermissionsService> appPermissionsService)
    {
      _appPermissionsService = appPermissionsService;
    }

    public async Task PreviewAsync(string fileWithPath)
    {
      if (await _appPermissionsService.Value.RequestStorageReadAsync())
      {
        await RequestFile(fileWithPath);
      }
      else
      {
        _logger.Info($"Access to file {fileWithPath} is denied.");
      }
    }

    private static async Task RequestFile(string fileWithPath)
    {
      var file = new ReadOnlyFile(fileWithPath);

      // The path is wrapped as a read-only file and handed to the system, which chooses an app to
      // open it.
      await Launcher.OpenAsync(new OpenFileRequest { File = file });
    }
  }
}
