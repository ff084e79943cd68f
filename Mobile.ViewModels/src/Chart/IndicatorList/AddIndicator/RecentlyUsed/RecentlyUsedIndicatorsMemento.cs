using System.Collections.Generic;
using Mobile.Domain.Chart.Indicators.List;

namespace Mobile.ViewModels.Chart.IndicatorList.AddIndicator.RecentlyUsed
{
    /// <summary>
    /// Recently used indicators of one user, by name with the time of last use.
    /// </summary>
    public class RecentlyUsedIndicatorsMemento
    {
        public List<RecentlyUsedIndicatorParamsMemento> IndicatorParams { get; set; } = new List<RecentlyUsedIndicatorParamsMemento>();
    }
}
