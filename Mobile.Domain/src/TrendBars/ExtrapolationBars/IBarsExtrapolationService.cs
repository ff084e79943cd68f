/*
 * Converts between bar dates and bar indexes by extrapolating from a known start bar index and its
 * UTC date.
 */
using System;

namespace Mobile.Domain.TrendBars.ExtrapolationBars
{
    public interface IBarsExtrapolationService
    {
        int GetBarIndex(DateTime searchBarDate, int startBarIndex, DateTime startDateUtc);
        DateTime GetBarOpenTime(int searchBarIndex, int startBarIndex, DateTime startDateUtc);
    }
}
