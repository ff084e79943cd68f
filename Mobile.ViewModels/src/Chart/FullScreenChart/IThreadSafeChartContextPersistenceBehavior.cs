/*
 * Marker interface whose only contract is IDisposable, so holders can release the behavior.
 */
using System;

namespace Mobile.ViewModels.Chart.FullScreenChart
{
    public interface IThreadSafeChartContextPersistenceBehavior : IDisposable
    {
    }
}
