/*
 * Extends the branch parameters listener with an event delivering campaign data as an
 * object-valued dictionary.
 */
using System;
using System.Collections.Generic;

namespace Mobile.Infrastructure.Analytic.Monitors.CampaignData
{
    public interface IAttributionSystemsCampaignDataListener : Conversion.IBranchParametersListener
    {
        event Action<Dictionary<string, object>> Received;
    }
}
