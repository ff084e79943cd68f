/*
 * Turns Branch link parameters into a campaign-data dictionary and publishes it through the
 * Received event on the main thread. OnBranchParametersReceived reads five tilde-prefixed keys,
 * converts each present value with ToString, and hands them to RaiseReceivedIfNeeded. That method
 * does nothing when all five are missing; otherwise it fills each absent one with "unknown" under
 * fixed AttributionSystems keys.
 */
using System;
using System.Collections.Generic;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Core.Tools.Threading;
using Mobile.Infrastructure.Conversion;

namespace Mobile.Infrastructure.Analytic.Monitors.CampaignData;

public class AttributionSystemsCampaignDataListener : IAttributionSystemsCampaignDataListener, IBranchParametersListener
{
    public const string BranchCampaignSourceParameterName = "~channel";
    public const string BranchCampaignMediumParameterName = "~feature";
    public const string BranchCampaignNameParameterName = "~campaign";
    public const string BranchCampaignTermParameterName = "~tags";
    public const string BranchCampaignGclidParameterName = "~stage";
    private readonly IMainThreadDispatcher _mainThreadDispatcher;

    public AttributionSystemsCampaignDataListener(IMainThreadDispatcher mainThreadDispatcher)
    {
        _mainThreadDispatcher = mainThreadDispatcher;
    }

    public void OnBranchParametersReceived(IDictionary<string, object> data)
    {
        // The ?. keeps a null item null rather than calling ToString on it, so an absent parameter
        // reaches the check below as null.
        var source = data.GetItemOrDefault(BranchCampaignSourceParameterName)?.ToString();
        var medium = data.GetItemOrDefault(BranchCampaignMediumParameterName)?.ToString();
        var name = data.GetItemOrDefault(BranchCampaignNameParameterName)?.ToString();
        var term = data.GetItemOrDefault(BranchCampaignTermParameterName)?.ToString();
        var gclid = data.GetItemOrDefault(BranchCampaignGclidParameterName)?.ToString();
        RaiseReceivedIfNeeded(source, medium, name, term, gclid);
    }

    public event Action<Dictionary<string, object>>? Received;

    private void RaiseReceivedIfNeeded(string? source, string? medium, string? name, string? term, string? gclid)
    {
        // Example: if only ~channel is present, with the value "google", Source becomes "google"
        // and the other four become "unknown"; if none is present, nothing is raised.
        if (source == null && medium == null && name == null && term == null && gclid == null)
            return;

        var campaignData = new Dictionary<string, object>
        {
            { "AttributionSystemsCampaignSource", source ?? "unknown" },
            { "AttributionSystemsCampaignMedium", medium ?? "unknown" },
            { "AttributionSystemsCampaignName", name ?? "unknown" },
            { "AttributionSystemsCampaignTerm", term ?? "unknown" },
            { "AttributionSystemsCampaignGclid", gclid ?? "unknown" },
        };

        // The task from ExecuteAsync is not awaited, so this method returns without waiting, and
        // subscribers run later through the main-thread dispatcher.
        _mainThreadDispatcher.ExecuteAsync(() => Received.Raise(campaignData), DispatcherPriority.Normal,
            PublicCancellationToken.None);
    }
}
