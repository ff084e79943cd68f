using System.Collections.Generic;

namespace Mobile.Domain.Copy.Roi
{
    public interface IRoiCalculator
    {
        /// <summary>Turns time-weighted returns in percent, oldest first, into a series of ROI points.</summary>
        IEnumerable<Roi> CalculateRoi(IEnumerable<ITimeWeightedRoi> timeWeightedRois);
    }
}
