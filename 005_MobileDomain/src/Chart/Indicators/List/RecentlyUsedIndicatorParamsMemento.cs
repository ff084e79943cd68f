using System;

namespace Mobile.Domain.Chart.Indicators.List
{
    public class RecentlyUsedIndicatorParamsMemento
    {
    }
}
