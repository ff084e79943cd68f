/*
 * Disposable contract with no members other than those of IDisposable.
 */
using System;

namespace Mobile.Infrastructure.Analytic.Monitors.CampaignData
{
    public interface IUtmParametersAnalyticsSender : IDisposable
    {
    }
}
