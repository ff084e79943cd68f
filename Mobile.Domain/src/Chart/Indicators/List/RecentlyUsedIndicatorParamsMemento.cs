/*
 * Plain record pairing a recently used indicator's name with a numeric timestamp.
 */
using System;

namespace Mobile.Domain.Chart.Indicators.List
{
    public class RecentlyUsedIndicatorParamsMemento
    {
        public string Name { get; set; }

        public long Timestamp { get; set; }
    }
}
