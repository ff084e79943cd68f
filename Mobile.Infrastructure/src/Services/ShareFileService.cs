/*
 * Opens the platform share sheet for one file through Xamarin.Essentials Share. It logs and
 * returns without sharing when HasChars reports that the file name has no characters.
 */
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Extensions;
using Mobile.ViewModels.Services;
using Xamarin.Essentials;

namespace Mobile.Infrastructure.Services
{
    [Export(InstanceKind.SingleInstancePerApplication, new[] {typeof(IShareFileService)})]
    public class ShareFileService : IShareFileService
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(ShareFileService));

        public async Task Share(string fileName)
        {
            if (!fileName.HasChars())
            {
                _logger.Info("Nothing to share");
                return;
            }
            // The file name is passed to ShareFile as given, so it must be a path the share sheet
            // can read.
            await Xamarin.Essentials.Share.RequestAsync(new ShareFileRequest
            {
                File = new ShareFile(fileName)
            });
        }
    }
}
