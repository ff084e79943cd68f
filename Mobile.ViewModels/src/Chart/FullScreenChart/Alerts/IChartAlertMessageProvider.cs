/*
 * Exposes an event that hands newly added chart alert messages to subscribers.
 */
using System;

namespace Mobile.ViewModels.Chart.FullScreenChart.Alerts
{
    public interface IChartAlertMessageProvider
    {
        event Action<IChartAlertMessage> MessageAdded;
    }
}
