using Core.Container.Attributes;
using System;
using System.Threading.Tasks;
using System.Web;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Cancellation;
using Mobile.Domain.DeepLinks;
using Mobile.Infrastructure.DeepLinks.DeepLinkParserFactories;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.Infrastructure.DeepLinks.UniversalDeepLinkParser
{
    /// <summary>
    /// Hands the unescaped path and the query of an absolute link to the parser of the path's
    /// prefix. A link that is not absolute, or that no parser accepts, gives null so the caller
    /// can try its other parsers.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IUniversalDeepLinkParser))]
    public class UniversalDeepLinkParser : IUniversalDeepLinkParser
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(UniversalDeepLinkParser));

        private readonly IDeepLinkParserFactory _deepLinkParserFactory;

        public UniversalDeepLinkParser(IDeepLinkParserFactory deepLinkParserFactory)
        {
            _deepLinkParserFactory = deepLinkParserFactory;
        }

        public async Task<IBackStackConfiguration> ParseAsync(string link, IPublicCancellationToken publicCancellationToken)
        {
            if (!Uri.TryCreate(link, UriKind.Absolute, out var uri))
            {
                return null;
            }

            var path = Uri.UnescapeDataString(uri.AbsolutePath);

            try
            {
                var parser = _deepLinkParserFactory.GetParser(path);
                return await parser.Parse(path, HttpUtility.ParseQueryString(uri.Query), publicCancellationToken);
            }
            catch (InvalidDeepLinkException e)
            {
                _logger.Info($"Not a deep link: {link} ({e.Message})");
                return null;
            }
        }
    }
}
