using System.Collections.Generic;
using System.Linq;
using Mobile.Domain.Extensions.Copy;

namespace Mobile.Domain.Copy.Roi
{
    /// <summary>
    /// Turns cumulative time-weighted returns in percent (oldest first) into a series that starts at 0%: each point is
    /// the return earned since the first point, (1 + r) / (1 + r0) - 1 of their rates, in percent.
    /// </summary>
    public class RoiCalculator : IRoiCalculator
    {
        public IEnumerable<Roi> CalculateRoi(IEnumerable<ITimeWeightedRoi> timeWeightedRois)
        {
            var rois = timeWeightedRois.ToArray();
            if (rois.Length == 0)
                return Enumerable.Empty<Roi>();

            var baseFactor = 1m + rois[0].Value / 100m;
            return rois.Select(roi => new Roi(roi.Time,
                (baseFactor == 0m ? roi.Value / 100m : (1m + roi.Value / 100m) / baseFactor - 1m).RoiValueInRateToPercent())).ToArray();
        }
    }
}
