using System;
using System.Collections.Generic;
using Mobile.Domain.Application.Ready;

namespace Mobile.Domain.Copy.Roi
{
    /// <summary>The ROI series of one follower or provider over the chosen period.</summary>
    public interface IRoiDataSource : IReadyStatusProvider, IDisposable
    {
        StrategyRoiPeriod StrategyRoiPeriod { get; set; }

        IReadOnlyList<Roi> Rois { get; }

        /// <summary>The ROI over the whole period.</summary>
        Roi PeriodRoi { get; }

        /// <summary>Null until known; true while the series is still being copied live.</summary>
        bool? IsLive { get; }

        event Action Updated;
    }
}
