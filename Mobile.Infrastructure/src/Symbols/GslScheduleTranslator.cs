/*
 * Converts a protobuf guaranteed-stop-loss schedule into a domain GslSchedule. Tiers are sorted by
 * their raw start time. Each start time is split into a day of week and a time of day, and each
 * multiplier is converted from cents to money.
 */
using System.Collections.Generic;
using System.Linq;
using Core.Container.Attributes;
using Core.Protobuf.Server.Common;
using Mobile.Domain.Symbols.GuaranteedStopLoss;
using Mobile.Domain.Time;
using Core.Protobuf.Common.Extensions;

namespace Mobile.Infrastructure.Symbols
{
    [Export(InstanceKind.Singleton, typeof(IGslScheduleTranslator))]
    public class GslScheduleTranslator : IGslScheduleTranslator
    {
        public GslSchedule ToDomain(ProtoGSLSchedule protoObject)
        {
            // Sorting happens before mapping, so the domain tier list keeps ascending start-time
            // order whatever order the message carried.
            List<GslScheduleTier> tiers =
                protoObject.Tiers.OrderBy(tier => tier.StartTime).Select(CreateGslScheduleTier).ToList();

            return new GslSchedule(protoObject.ScheduleId, protoObject.Name, protoObject.IsDeleted, tiers);
        }

        private static GslScheduleTier CreateGslScheduleTier(ProtoGSLScheduleTier protoGSLScheduleTier)
        {
            TradingTime tradingTime = new TradingTime(protoGSLScheduleTier.StartTime);
            return new GslScheduleTier(tradingTime.DayOfWeek, tradingTime.Time, protoGSLScheduleTier.Multiplier.ToMoneyFromCents());
        }
    }
}
