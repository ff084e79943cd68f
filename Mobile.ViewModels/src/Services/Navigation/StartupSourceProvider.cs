/*
 * Records where the app launch came from, as a main and an additional source. A push event wins
 * over a link: when both are given, the push branch sets the sources and the link is ignored. When
 * both are null, nothing changes and earlier values remain.
 */
using System;
using Core.Tools.Application.Instrumentation.Log;
using Mobile.Domain.DeepLinks;

namespace Mobile.ViewModels.Services.Navigation
{
    public sealed class StartupSourceProvider : IStartupSourceProvider
    {
        private readonly IDeepLinkPrefixExtractor _deepLinkPrefixExtractor;

        public StartupSourceProvider(IDeepLinkPrefixExtractor deepLinkPrefixExtractor)
        {
            _deepLinkPrefixExtractor = deepLinkPrefixExtractor;
            _logger.Info("StartupSourceProvider created");
        }

        public string MainSource { get; private set; }
        public string AdditionalSource { get; private set; }

        public void SetSource(string link, string pushEvent)
        {
            _logger.Info("SetSource link: {0}, pushEvent: {1}", link, pushEvent);
            if (pushEvent != null)
            {
                MainSource = "push";
                AdditionalSource = pushEvent;
                return;
            }

            if (link != null)
            {
                MainSource = "deeplink";
                try
                {
                    // The path is unescaped before prefix extraction, so a %20 in it reaches the
                    // extractor as a space. A link that is not an absolute URI sets the additional
                    // source to null.
                    if (Uri.TryCreate(link, UriKind.Absolute, out var uri) && uri != null)
                    {
                        var absolutePath = Uri.UnescapeDataString(uri.AbsolutePath);
                        AdditionalSource = _deepLinkPrefixExtractor.ExtractPrefix(absolutePath);
                    }
                    else
                    {
                        AdditionalSource = null;
                    }
                }
                catch (InvalidDeepLinkException)
                {
                    // An extractor rejection is stored as an empty string, which keeps it distinct
                    // from the null of an unparsable link.
                    AdditionalSource = string.Empty;
                }
            }
        }

        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(StartupSourceProvider));
    }
}
