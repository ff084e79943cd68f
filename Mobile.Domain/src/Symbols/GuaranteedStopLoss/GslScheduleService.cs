/*
 * Picks the multiplier of the schedule tier in force at a given weekday and time of day.
 */
using System.Linq;
using Core.Container.Attributes;
using JetBrains.Annotations;

namespace Mobile.Domain.Symbols.GuaranteedStopLoss
{
    [UsedImplicitly, Export(InstanceKind.Singleton, As = typeof(IGslScheduleService))]
    public sealed class GslScheduleService : IGslScheduleService
    {
        public decimal GetMultiplier(GslSchedule gslSchedule, System.DateTime dateTime)
        {
            var tiers = gslSchedule.Tiers;
            // Walking from the last tier back, the first tier whose day and time are at or before
            // the moment wins, so tiers are expected in ascending week order. E.g. with tiers Mon
            // 00:00 and Fri 21:00, Fri 22:00 yields the Fri tier and Mon 09:00 the Mon tier.
            for (var i = tiers.Count - 1; i >= 0; i--)
            {
                var tier = tiers[i];
                if (dateTime.DayOfWeek > tier.DayOfWeek)
                {
                    return tier.Multiplier;
                }
                if (dateTime.DayOfWeek == tier.DayOfWeek && dateTime.TimeOfDay >= tier.Time)
                {
                    return tier.Multiplier;
                }
            }
            
            // A moment earlier in the week than every tier, such as Sunday (DayOfWeek 0) in the
            // example above, falls through to the last tier, carried over from the previous week.
            // At least one tier is required, as Last throws on an empty list.
            return tiers.Last().Multiplier;
        }
    }
}
