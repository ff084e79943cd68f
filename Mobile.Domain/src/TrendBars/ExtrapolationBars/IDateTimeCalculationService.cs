/*
 * Maps bar indexes to actual or interpolated open times and back; the reverse lookup returns a
 * nullable index and can take a RoundedTo mode.
 */
using System;

namespace Mobile.Domain.TrendBars.ExtrapolationBars
{
    public interface IDateTimeCalculationService
    {
        int? GetIndexByInterpolatedOpenTime(DateTime dateTime);
        int? GetIndexByInterpolatedOpenTime(DateTime dateTime, RoundedTo roundedTo);
        DateTime GetInterpolatedOpenTime(int index);
        DateTime GetOpenTime(int index);
    }
}
