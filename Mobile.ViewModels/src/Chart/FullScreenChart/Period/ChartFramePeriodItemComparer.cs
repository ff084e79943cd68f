/*
 * Sorts chart frame period items, first by period kind and then by period value within a kind. The
 * kind order comes from ToOrder: standard time, tick, Renko, range, then Heikin-Ashi last.
 * Time-based kinds compare by minutes and the others by their own Value comparison. Items that do
 * not carry a period sort after those that do. The Export attribute registers the class with the
 * container as IChartFramePeriodItemComparer.
 */
using Mobile.Domain.ChartFrames;
using Mobile.Domain.TrendBars;
using Core.Container.Attributes;
using System;
using Mobile.ViewModels.Instrumentation.Collections.Sorting;

namespace Mobile.ViewModels.Chart.FullScreenChart.Sheet
{
	[Export(default(InstanceKind), typeof(IChartFramePeriodItemComparer))]
    public sealed class ChartFramePeriodItemComparer : IChartFramePeriodItemComparer
    {
        public int Compare(IChartFramePeriodViewModelBase? x, IChartFramePeriodViewModelBase? y)
        {
            // x is checked first, so when neither item carries a period the result is still 1 and
            // not 0.
            if (x is not IViewModelWithChartFramePeriod chartFramePeriodViewModel1)
            {
                return 1;
            }

            if (y is not IViewModelWithChartFramePeriod chartFramePeriodViewModel2)
            {
                return -1;
            }

            var chartFramePeriod1 = chartFramePeriodViewModel1.ChartFramePeriod;
            var chartFramePeriod2 = chartFramePeriodViewModel2.ChartFramePeriod;

            // For example, a tick period (order 1) against a Renko period (order 2) gives -1, so
            // the tick item comes first whatever the two values are.
            var orderCompareResult = ToOrder(chartFramePeriod1)
                .CompareTo(ToOrder(chartFramePeriod2));

            if (orderCompareResult != 0)
            {
                return orderCompareResult;
            }

            // Reaching this point means both orders are equal, so both periods are the same kind
            // and each cast to the second period's type succeeds. Two standard time frames compare
            // by minutes, and so do two Heikin-Ashi frames.
            return chartFramePeriod1 switch
            {
                StandardTimeFramePeriod timeFramePeriod1 => timeFramePeriod1.Value
                    .CompareByMinutesTo(((StandardTimeFramePeriod) chartFramePeriod2).Value),
                HeikinAshiTimeFramePeriod heikinAshiTimeFramePeriod1 => heikinAshiTimeFramePeriod1.Value
                    .CompareByMinutesTo(((HeikinAshiTimeFramePeriod) chartFramePeriod2).Value),
                TickFramePeriod tickFrame1 => tickFrame1.Value
                    .CompareTo(((TickFramePeriod) chartFramePeriod2).Value),
                RangeFramePeriod rangeFrame1 => rangeFrame1.Value
                    .CompareTo(((RangeFramePeriod) chartFramePeriod2).Value),
                RenkoFramePeriod renkoFrame1 => renkoFrame1.Value
                    .CompareTo(((RenkoFramePeriod) chartFramePeriod2).Value),
                _ => 0
            };

        }


        /// <summary>
        /// Heikin-Ashi gets 4 and so sorts after every other kind. Any other type, including null,
        /// falls to the discard arm and throws, which aborts the whole sort that called Compare.
        /// </summary>
        private static int ToOrder(ChartFramePeriod? chartFramePeriod)
        {
            return chartFramePeriod switch
            {
                StandardTimeFramePeriod => 0,
                HeikinAshiTimeFramePeriod => 4,
                TickFramePeriod => 1,
                RenkoFramePeriod => 2,
                RangeFramePeriod => 3,
                _ => throw new InvalidOperationException("Error while sorting chart frames " +
                                                         chartFramePeriod.ToNameForLogs() + " ")
            };
        }
    }
}
