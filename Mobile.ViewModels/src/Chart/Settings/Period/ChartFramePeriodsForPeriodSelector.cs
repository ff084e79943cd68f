/*
 * Builds, once per process, the fixed catalogue of chart frame periods that the period selector
 * offers, kept in the static Items list. The static constructor fills the list in a set order: 26
 * standard time frames, then the same 26 time frames as Heikin-Ashi periods, then one tick period
 * per TickBarVolume value, then 26 Renko box sizes and finally 22 range sizes. All kinds share one
 * list in that order, and every entry is a ChartFramePeriod subtype chosen by its block.
 */
using System.Collections.Generic;
using Core.Tools.Extensions;
using Mobile.Domain.ChartFrames;
using Mobile.Domain.TickCharts;
using Mobile.Domain.TrendBars;

namespace Mobile.ViewModels.Chart.Settings.Period
{
  public static class ChartFramePeriodsForPeriodSelector
  {
    static ChartFramePeriodsForPeriodSelector()
    {
      // The Heikin-Ashi block repeats the standard block's time frames one for one, from Minute up
      // to Monthly, so each time frame appears once per candle kind; adding a time frame to only
      // one block makes the two sets differ.
      Items = new List<ChartFramePeriod>
      {
        new StandardTimeFramePeriod(TimeFrame.Minute),
        new StandardTimeFramePeriod(TimeFrame.Minute2),
        new StandardTimeFramePeriod(TimeFrame.Minute3),
        new StandardTimeFramePeriod(TimeFrame.Minute4),
        new StandardTimeFramePeriod(TimeFrame.Minute5),
        new StandardTimeFramePeriod(TimeFrame.Minute6),
        new StandardTimeFramePeriod(TimeFrame.Minute7),
        new StandardTimeFramePeriod(TimeFrame.Minute8),
        new StandardTimeFramePeriod(TimeFrame.Minute9),
        new StandardTimeFramePeriod(TimeFrame.Minute10),
        new StandardTimeFramePeriod(TimeFrame.Minute15),
        new StandardTimeFramePeriod(TimeFrame.Minute20),
        new StandardTimeFramePeriod(TimeFrame.Minute30),
        new StandardTimeFramePeriod(TimeFrame.Minute45),
        new StandardTimeFramePeriod(TimeFrame.Hour),
        new StandardTimeFramePeriod(TimeFrame.Hour2),
        new StandardTimeFramePeriod(TimeFrame.Hour3),
        new StandardTimeFramePeriod(TimeFrame.Hour4),
        new StandardTimeFramePeriod(TimeFrame.Hour6),
        new StandardTimeFramePeriod(TimeFrame.Hour8),
        new StandardTimeFramePeriod(TimeFrame.Hour12),
        new StandardTimeFramePeriod(TimeFrame.Daily),
        new StandardTimeFramePeriod(TimeFrame.Day2),
        new StandardTimeFramePeriod(TimeFrame.Day3),
        new StandardTimeFramePeriod(TimeFrame.Weekly),
        new StandardTimeFramePeriod(TimeFrame.Monthly),
        new HeikinAshiTimeFramePeriod(TimeFrame.Minute),
        new HeikinAshiTimeFramePeriod(TimeFrame.Minute2),
        new HeikinAshiTimeFramePeriod(TimeFrame.Minute3),
        new HeikinAshiTimeFramePeriod(TimeFrame.Minute4),
        new HeikinAshiTimeFramePeriod(TimeFrame.Minute5),
        new HeikinAshiTimeFramePeriod(TimeFrame.Minute6),
        new HeikinAshiTimeFramePeriod(TimeFrame.Minute7),
        new HeikinAshiTimeFramePeriod(TimeFrame.Minute8),
        new HeikinAshiTimeFramePeriod(TimeFrame.Minute9),
        new HeikinAshiTimeFramePeriod(TimeFrame.Minute10),
        new HeikinAshiTimeFramePeriod(TimeFrame.Minute15),
        new HeikinAshiTimeFramePeriod(TimeFrame.Minute20),
        new HeikinAshiTimeFramePeriod(TimeFrame.Minute30),
        new HeikinAshiTimeFramePeriod(TimeFrame.Minute45),
        new HeikinAshiTimeFramePeriod(TimeFrame.Hour),
        new HeikinAshiTimeFramePeriod(TimeFrame.Hour2),
        new HeikinAshiTimeFramePeriod(TimeFrame.Hour3),
        new HeikinAshiTimeFramePeriod(TimeFrame.Hour4),
        new HeikinAshiTimeFramePeriod(TimeFrame.Hour6),
        new HeikinAshiTimeFramePeriod(TimeFrame.Hour8),
        new HeikinAshiTimeFramePeriod(TimeFrame.Hour12),
        new HeikinAshiTimeFramePeriod(TimeFrame.Daily),
        new HeikinAshiTimeFramePeriod(TimeFrame.Day2),
        new HeikinAshiTimeFramePeriod(TimeFrame.Day3),
        new HeikinAshiTimeFramePeriod(TimeFrame.Weekly),
        new HeikinAshiTimeFramePeriod(TimeFrame.Monthly)
      };

      // One entry per value returned by EnumExtensions.GetValues<TickBarVolume>(), in the order it
      // returns them, so a new enum value appears here without editing this loop.
      foreach (var tickBarVolume in EnumExtensions.GetValues<TickBarVolume>())
        Items.Add(new TickFramePeriod(tickBarVolume));

      // Renko sizes are written in ascending order, 26 values from 1 to 2000, and are appended in
      // exactly that order after the tick entries.
      foreach (var renkoBarBoxSize in new[]
      {
        1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 15, 20, 25, 30, 35, 40, 45, 50, 100, 150, 200, 300, 500, 800, 1000, 2000
      })
        Items.Add(new RenkoFramePeriod(renkoBarBoxSize));

      // Range sizes, 22 values from 1 to 10000, are appended last, after every Renko entry, in the
      // ascending order written here.
      foreach (var rangeKilobytesPerBar in new[]
      {
        1, 2, 3, 4, 5, 8, 10, 20, 30, 50, 80, 100, 150, 200, 300, 500, 800, 1000, 2000, 5000, 7500, 10000
      })
        Items.Add(new RangeFramePeriod(rangeKilobytesPerBar));
    }

    /// <summary>
    /// Get-only, so the list reference never changes after the static constructor, which runs
    /// before the first access; the List itself can still be modified by callers.
    /// </summary>
    public static List<ChartFramePeriod> Items { get; }
  }
}
