/*
 * Holds a ROI series that reloads through a supplied loader whenever the request service turns
 * ready or the period changes, then publishes the result through Rois and Updated. Only the newest
 * load may publish: each Load cancels its predecessor's token, and a finished load whose token was
 * cancelled drops its result. The factories supply the loader and the liveness callback.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Core.Tools.Cancellation;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Copy.Roi;

namespace Mobile.Infrastructure.Server.Copy.Roi
{
    /// <summary>
    /// Loads the time-weighted ROI of the chosen period once the request service is ready, and again on each
    /// period change; not ready while loading. A failed load leaves an empty series.
    /// </summary>
    public class RoiDataSource : ReadyStatusProviderBase, IRoiDataSource
    {
        private readonly Func<StrategyRoiPeriod, IPublicCancellationToken, Task<ITimeWeightedRoi[]>> _loadRoi;
        private readonly Func<bool?> _isLive;
        private readonly IReadyStatusProvider _requestService;
        private readonly IRoiCalculator _roiCalculator;
        private CancellationTokenSource _loadCancellation;
        private StrategyRoiPeriod _strategyRoiPeriod;

        public RoiDataSource(StrategyRoiPeriod strategyRoiPeriod, IReadyStatusProvider requestService, IRoiCalculator roiCalculator,
            Func<StrategyRoiPeriod, IPublicCancellationToken, Task<ITimeWeightedRoi[]>> loadRoi, Func<bool?> isLive)
        {
            _strategyRoiPeriod = strategyRoiPeriod;
            _requestService = requestService;
            _roiCalculator = roiCalculator;
            _loadRoi = loadRoi;
            _isLive = isLive;

            // Subscribing before the first Load means a service that is not yet ready still
            // triggers the load later, when it raises Ready.
            _requestService.Ready += Load;
            Load();
        }

        public StrategyRoiPeriod StrategyRoiPeriod
        {
            get => _strategyRoiPeriod;
            set
            {
                // Setting the same period again neither reloads nor clears readiness.
                if (_strategyRoiPeriod == value)
                    return;

                _strategyRoiPeriod = value;
                Load();
            }
        }

        public IReadOnlyList<Domain.Copy.Roi.Roi> Rois { get; private set; } = Array.Empty<Domain.Copy.Roi.Roi>();

        /// <summary>
        /// The last calculated point stands for the whole period; with an empty series this is the
        /// default value.
        /// </summary>
        public Domain.Copy.Roi.Roi PeriodRoi => Rois.Count > 0 ? Rois[Rois.Count - 1] : default;

        public bool? IsLive => _isLive();

        public event Action Updated;

        private async void Load()
        {
            _loadCancellation?.Cancel();
            // Readiness drops before the service check, so a source whose service is down reports
            // not ready until Ready fires again.
            IsReady = false;
            if (!_requestService.IsReady)
                return;

            // Kept in a local so the token below belongs to this call even after a later Load
            // replaces the field.
            var loadCancellation = _loadCancellation = new CancellationTokenSource();
            var cancellationToken = new PublicCancellationToken(loadCancellation.Token);
            var timeWeightedRois = await _loadRoi(_strategyRoiPeriod, cancellationToken);
            if (cancellationToken.IsCanceled)
                return;

            // A null series from the loader is calculated as an empty one.
            Rois = _roiCalculator.CalculateRoi(timeWeightedRois ?? Array.Empty<ITimeWeightedRoi>()).ToArray();
            IsReady = true;
            Updated?.Invoke();
        }

        public void Dispose()
        {
            _requestService.Ready -= Load;
            _loadCancellation?.Cancel();
        }
    }
}
