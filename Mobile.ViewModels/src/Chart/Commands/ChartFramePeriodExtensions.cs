/*
 * Maps each chart frame period subtype to the period selector tab that handles it, so a period can
 * open the matching tab.
 */
using System;
using Mobile.Domain.ChartFrames;
using Mobile.ViewModels.Chart.Settings.Period;

namespace Mobile.ViewModels.Chart.Commands
{
    public static class ChartFramePeriodExtensions
    {
        public static PeriodSelectorTabKind ToTabKind(this ChartFramePeriod chartFramePeriod)
        {
            // Type patterns are tried in order, so a subclass of a listed type gets the tab of the
            // first case it matches.
            switch (chartFramePeriod)
            {
                case StandardTimeFramePeriod _:
                    return PeriodSelectorTabKind.Standard;
                case HeikinAshiTimeFramePeriod _:
                    return PeriodSelectorTabKind.HeikinAshi;
                case TickFramePeriod _:
                    return PeriodSelectorTabKind.Tick;
                case RenkoFramePeriod _:
                    return PeriodSelectorTabKind.Renko;
                case RangeFramePeriod _:
                    return PeriodSelectorTabKind.Range;
                // Any unlisted period type, and null, which matches no type pattern, throws here.
                default:
                    throw new ArgumentOutOfRangeException(nameof(chartFramePeriod), chartFramePeriod, null);
            }
        }
    }
}
