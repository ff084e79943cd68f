/*
 * Shares text, or a link with a title, through the injected IShareService. Input that HasChars
 * rejects is logged as "Nothing to share" and skipped. The link services derived from
 * MiriNexWebUrlShareLinkService receive this service.
 */
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Extensions;
using Mobile.ViewModels.Services;
using Xamarin.Essentials;

namespace Mobile.Infrastructure.Services
{
    [Export(InstanceKind.SingleInstancePerApplication, new[] {typeof(IShareLinkService)})]
    public class ShareLinkService : IShareLinkService
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(ShareLinkService));

        private readonly IShareService _shareService;

        public ShareLinkService(IShareService shareService)
        {
            _shareService = shareService;
        }

        public async Task Share(string text)
        {
            if (!text.HasChars())
            {
                _logger.Info("Nothing to share");
                return;
            }

            // The full text being shared is written to the log.
            _logger.Info("Sharing " + text);
            await _shareService.RequestAsync(text);
        }

        public async Task Share(string link, string title)
        {
            // Both values are required. A link with no title, or a title with no link, shares
            // nothing.
            if (!link.HasChars() || !title.HasChars())
            {
                _logger.Info("Nothing to share");
                return;
            }

            _logger.Info("Sharing " + link + " with title " + title);
            // The link goes into Uri, not Text, of the request, together with the title.
            await _shareService.RequestAsync(new ShareTextRequest
            {
                Uri = link,
                Title = title
            });
        }
    }
}
