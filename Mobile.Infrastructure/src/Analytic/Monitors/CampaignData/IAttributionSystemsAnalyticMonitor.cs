/*
 * Declares nothing beyond IDisposable; implementers are released through Dispose alone.
 */
using System;

namespace Mobile.Infrastructure.Analytic.Monitors.CampaignData
{
    public interface IAttributionSystemsAnalyticMonitor : IDisposable
    {
    }
}
