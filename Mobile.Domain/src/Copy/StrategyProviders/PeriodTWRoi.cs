using Mobile.Domain.Copy.Roi;

namespace Mobile.Domain.Copy.StrategyProviders
{
    /// <summary>The time-weighted return of a strategy over one period, in percent.</summary>
    public sealed class PeriodTWRoi
    {
        public PeriodTWRoi(StrategyRoiPeriod period, decimal roi)
        {
            Period = period;
            Roi = roi;
        }

        public StrategyRoiPeriod Period { get; }

        public decimal Roi { get; }
    }
}
