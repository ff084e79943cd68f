/*
 * Shares a bitmap with other apps. The image is compressed to JPEG in memory, written to a
 * temporary shared file, and offered through a send intent wrapped in the system chooser. If the
 * temporary file cannot be created, a warning is logged and nothing is shown.
 */
using System.Threading.Tasks;
using Android.Content;
using Android.Graphics;
using Android.Net;
using Android.OS;
using Core.Tools.Application.Instrumentation.Log;
using Mobile.Droid.Infrastructure.Services.File;
using System.IO;
using Android.App;

namespace Mobile.Droid.miriNex.Services.Sharing;

public class DroidImageSharingService : IDroidImageSharingService
{
    private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(DroidImageSharingService));
    private readonly ITemporarySharedFilesService _temporarySharedFilesService;

    public DroidImageSharingService(ITemporarySharedFilesService temporarySharedFilesService)
    {
        _temporarySharedFilesService = temporarySharedFilesService;
    }

    public async Task ShareImage(Bitmap image)
    {
        var intent = await CreateIntent(image);
        if (intent == null)
        {
            _logger.Warn("Failed to create intent for sharing image");
            return;
        }

        StartActivity(CreateChooserIntent(intent));
    }

    private async Task<Intent> CreateIntent(Bitmap image)
    {
        await using var memoryStream = new MemoryStream();
        
        // Quality 100 is the highest JPEG quality setting; the whole stream is then copied into a
        // byte array for the file service.
        await image.CompressAsync(Bitmap.CompressFormat.Jpeg, 100, memoryStream);

        // create content uri
        var fileName = await _temporarySharedFilesService.CreateTemporaryFile("deal.jpg", memoryStream.ToArray(), true);
        if (fileName == null)
        {
            return null;
        }
        
        var intent = new Intent(Intent.ActionSend);
        var uri = Uri.Parse(fileName);
        
        intent.PutExtra(Intent.ExtraStream, uri);
        intent.SetType("image/jpeg");
        // The grant flags let the receiving app open the URI carried in the stream extra.
        intent.SetFlags(ActivityFlags.GrantReadUriPermission | ActivityFlags.GrantWriteUriPermission);
        return intent;
    }
    
    private static Intent CreateChooserIntent(Intent intent)
    {
        // The empty string gives the chooser no custom title.
        var chooserIntent = Intent.CreateChooser(intent, string.Empty);
        if (chooserIntent == null)
        {
            return null;
        }
        
        // NewTask is needed because the chooser is started from the application context rather
        // than from an activity.
        chooserIntent.SetFlags(ActivityFlags.NewTask | ActivityFlags.ClearTop | ActivityFlags.LaunchAdjacent);
        return chooserIntent;
    }

    private static void StartActivity(Intent chooserIntent)
    {
        Application.Context.StartActivity(chooserIntent);
    }
}
