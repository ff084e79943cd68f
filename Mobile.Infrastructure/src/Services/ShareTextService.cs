/*
 * Shares plain text through the static Xamarin.Essentials Share API. Text that HasChars rejects is
 * logged and skipped.
 */
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Extensions;
using Mobile.ViewModels.Services;
using Xamarin.Essentials;

namespace Mobile.Infrastructure.Services
{
    [Export(InstanceKind.SingleInstancePerApplication, new[] {typeof(IShareTextService)})]
    public class ShareTextService : IShareTextService
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(ShareTextService));

        public async Task Share(string text)
        {
            if (!text.HasChars())
            {
                _logger.Info("Nothing to share");
                return;
            }

            // Unlike ShareLinkService, this calls the static share API directly rather than an
            // injected share service.
            await Xamarin.Essentials.Share.RequestAsync(new ShareTextRequest
            {
                Text = text
            });
        }
    }
}
