/*
 * Forwards campaign data from the attribution listener to the analytic service as user
 * identification. The constructor subscribes to the listener's Received event and Dispose
 * unsubscribes it. Each received dictionary waits for the service's initialization before Identify
 * is called with it.
 */
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Core.Tools.Threading;
using Mobile.Domain.Analytic;
using Mobile.Domain.Analytic.Events;
using System;
using System.Collections.Generic;

namespace Mobile.Infrastructure.Analytic.Monitors.CampaignData;

[Export(InstanceKind.SingleInstance, typeof(IAttributionSystemsAnalyticMonitor))]
public class AttributionSystemsAnalyticMonitor : IAttributionSystemsAnalyticMonitor, IDisposable
{
    private readonly IAnalyticService _analyticService;
    private readonly IAttributionSystemsCampaignDataListener _attributionSystemsCampaignDataListener;

    public AttributionSystemsAnalyticMonitor(IAttributionSystemsCampaignDataListener attributionSystemsCampaignDataListener,
        IAnalyticService analyticService)
    {
        _attributionSystemsCampaignDataListener = attributionSystemsCampaignDataListener;
        _analyticService = analyticService;

        _attributionSystemsCampaignDataListener.Received += OnAttributionSystemsCampaignDataReceived;
    }

    /// <summary>
    /// An async void event handler: Identify runs only after the Initialization task completes, so
    /// data that arrives early is held back until then instead of being lost.
    /// </summary>
    private async void OnAttributionSystemsCampaignDataReceived(Dictionary<string, object> campaignData)
    {
        await _analyticService.Initialization;

        _analyticService.Identify(campaignData);
    }

    public void Dispose() => _attributionSystemsCampaignDataListener.Received -= OnAttributionSystemsCampaignDataReceived;
}
