/*
 * Orders recently used indicator items by timestamp, newest first. Comparing y to x reverses the
 * natural order, so a later item sorts ahead of an earlier one.
 */
using System.Collections.Generic;
using Mobile.AlgoModel.Metadata;
using Mobile.ViewModels.Chart.IndicatorList.AddIndicator;
using Mobile.ViewModels.Instrumentation.Collections.Sorting;

namespace Mobile.ViewModels.Chart.IndicatorList.Menu
{
    public sealed class IndicatorMetadataItemComparer : IItemsComparer<IChartRecentlyUsedIndicatorViewModel>,
        IComparer<IChartRecentlyUsedIndicatorViewModel>
    {
        public int Compare(IChartRecentlyUsedIndicatorViewModel x, IChartRecentlyUsedIndicatorViewModel y)
        {
            return y.TimeStamp.CompareTo(x.TimeStamp);
        }
    }
}
