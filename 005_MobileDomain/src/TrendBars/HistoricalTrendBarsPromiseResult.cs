using System;

namespace Mobile.Domain.TrendBars
{
    public class HistoricalTrendBarsPromiseResult
    {
    }
}
