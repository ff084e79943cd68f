/*
 * Formats a deal duration as a short string, choosing units by size. Under a second it shows
 * milliseconds, and under a minute it shows seconds. Under an hour it shows minutes and seconds,
 * and under a day hours and minutes. Longer spans show days and hours, then months and days, then
 * years with months or days, using 365-day years and 30.4-day months.
 */
using System;
using Core.Container.Attributes;
using Core.Tools.Extensions;

namespace Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Closing.Services
{
    [Export(typeof(IClosingDealDurationDisplayStringCalculator))]
    public class ClosingDealDurationDisplayStringCalculator : IClosingDealDurationDisplayStringCalculator
    {
        const int DaysInOneYear = 365;
        const double DaysInOneMonth = 30.4;

        public string Calculate(TimeSpan dealTimeSpan)
        {
            if (dealTimeSpan.TotalSeconds < 1)
            {
                // TotalMilliseconds is a double, so fractional values such as 250.5 ms can appear.
                return $"{dealTimeSpan.TotalMilliseconds} ms";
            }

            if (dealTimeSpan.TotalMinutes < 1)
            {
                // %s is the seconds component, so 42.7 seconds shows as 42 s.
                return $"{dealTimeSpan:%s} s";
            }

            if (dealTimeSpan.TotalHours < 1)
            {
                return $"{dealTimeSpan:%m} m {dealTimeSpan:%s} s";
            }

            if (dealTimeSpan.TotalDays < 1)
            {
                return $"{dealTimeSpan:%h} h {dealTimeSpan:%m} m";
            }

            // Example: 800 days gives 800/365 ≈ 2.19 years, and the remainder of 70 days gives
            // 70/30.4 ≈ 2.30 months. Both values are converted with ToInt before display.
            if (dealTimeSpan.TotalDays > DaysInOneYear)
            {
                var totalYears = (dealTimeSpan.TotalDays / DaysInOneYear).ToInt();
                var losingPositionMonths = (dealTimeSpan.TotalDays % DaysInOneYear / DaysInOneMonth).ToInt();

                if (losingPositionMonths != 0)
                {
                    return $"{totalYears} Y {losingPositionMonths} M";
                }

                // Reached only when the leftover months convert to 0, so the leftover days are
                // shown instead.
                var losingPositionDays = (dealTimeSpan.TotalDays % DaysInOneYear).ToInt();

                return $"{totalYears} Y {losingPositionDays} D";
            }

            // Exactly 365 days lands here, giving 365/30.4 ≈ 12.01 months and a remainder of 0.2
            // days. Example: 45 days gives about 1.48 months and 14.6 days, both converted with
            // ToInt.
            if (dealTimeSpan.TotalDays > DaysInOneMonth)
            {
                var totalMonths = (dealTimeSpan.TotalDays / DaysInOneMonth).ToInt();
                var losingPositionDays = (dealTimeSpan.TotalDays % DaysInOneMonth).ToInt();

                return $"{totalMonths} M {losingPositionDays} D";
            }
            
            // Covers one to 30.4 days, where %d and %h are the whole-day and hour components.
            return $"{dealTimeSpan:%d} D {dealTimeSpan:%h} h";
        }
    }
}
