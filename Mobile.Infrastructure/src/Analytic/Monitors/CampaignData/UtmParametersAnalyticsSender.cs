/*
 * Sends UTM data from the current Firebase dynamic link to the analytic service at most once,
 * using a persisted flag. The link is tried once at construction and again on every LinkChanged
 * event. Each attempt waits for analytics initialization and parses the link. On success it either
 * identifies with the data and sets the already-sent flag, or, when the flag is already set, logs
 * a warning and drops the data.
 */
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Extensions;
using Mobile.Domain.Analytic;
using Mobile.Domain.Persistence;
using Mobile.Infrastructure.Analytic.CustomInAppEvents;
using System;

namespace Mobile.Infrastructure.Analytic.Monitors.CampaignData;

[Export(InstanceKind.SingleInstance, typeof(IUtmParametersAnalyticsSender))]
public class UtmParametersAnalyticsSender : IUtmParametersAnalyticsSender, IDisposable
{
    private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(UtmParametersAnalyticsSender));

    private readonly IAnalyticService _analyticService;
    private readonly IFirebaseDynamicLinkParser _firebaseDynamicLinkParser;
    private readonly IFirebaseDynamicLinksProvider _firebaseDynamicLinksProvider;
    private readonly IFirebaseUTMDataAlreadySentService _firebaseUtmDataAlreadySentService;

    public UtmParametersAnalyticsSender(IFirebaseDynamicLinksProvider firebaseDynamicLinksProvider,
        IFirebaseDynamicLinkParser firebaseDynamicLinkParser,
        IFirebaseUTMDataAlreadySentService firebaseUtmDataAlreadySentService,
        IAnalyticService analyticService)
    {
        _firebaseDynamicLinksProvider = firebaseDynamicLinksProvider;
        _firebaseDynamicLinkParser = firebaseDynamicLinkParser;
        _firebaseUtmDataAlreadySentService = firebaseUtmDataAlreadySentService;
        _analyticService = analyticService;
        _firebaseDynamicLinksProvider.LinkChanged += OnFirebaseDynamicLinkChanged;

        // Covers a link that already exists before the subscription above; links that come later
        // arrive through LinkChanged.
        TryIdentifyingServiceUsingLink();
    }

    private void OnFirebaseDynamicLinkChanged() => TryIdentifyingServiceUsingLink();

    private async void TryIdentifyingServiceUsingLink()
    {
        // The link is read only after initialization, so the newest link at that moment is used
        // rather than the one present when the attempt began.
        await _analyticService.Initialization;
        var link = _firebaseDynamicLinksProvider.Link;
        if (link.IsNullOrEmpty())
            return;

        var result = _firebaseDynamicLinkParser.TryToParseLinkWithUtmParameters(link.NotNull());
        if (result == null)
            return;

        // The flag is checked only after a successful parse, so a link that cannot be parsed never
        // uses up the single send.
        if (_firebaseUtmDataAlreadySentService.IsAlreadySent)
        {
            _logger.Warn($"The Firebase UTM data below is not allowed to send multiple times and will be ignored:{Environment.NewLine}" +
                         $"{result.JoinToString(", ")}");

            return;
        }

        _analyticService.Identify(result);
        _firebaseUtmDataAlreadySentService.MarkAsAlreadySent();
    }

    public void Dispose() => _firebaseDynamicLinksProvider.LinkChanged -= OnFirebaseDynamicLinkChanged;
}
