/*
 * Holds a nullable current bar index, set up by Initialize with a chart context, and raises
 * Changed.
 */
using System;
using Mobile.ViewModels.Chart.Context;

namespace Mobile.ViewModels.Chart.Services
{
    public interface ICurrentBarUIThreadService : IDisposable
    {
        int? Index { get; }
        void Initialize(IChartContext chartContext);
        event Action Changed;
    }
}
