/*
 * Exposes whether loading is in progress, along with an IsLoadingChanged event for observing that
 * flag.
 */
using Core.Tools.Extensions;
using Core.Tools.Performance;
using Mobile.Domain.Chart.ChartSource;
using Mobile.Domain.ChartFrames;
using System;

namespace Mobile.Domain.Repositories
{
    public interface ILoadingStatusProvider
    {
        event Action IsLoadingChanged;
        bool IsLoading { get; }
    }
}
