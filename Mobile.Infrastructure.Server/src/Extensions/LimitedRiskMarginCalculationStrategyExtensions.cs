using System;
using Mobile.Domain.Account;
using ProtoLimitedRiskMarginCalculationStrategy = Core.Protobuf.Server.Common.ProtoLimitedRiskMarginCalculationStrategy;

namespace Mobile.Infrastructure.Server.Extensions
{
    /// <summary>
    /// A two-way mapping between same-named members. A value added on either side must be added to
    /// both switches.
    /// </summary>
    public static class LimitedRiskMarginCalculationStrategyExtensions
    {
        public static LimitedRiskMarginCalculationStrategy ToDomain(this ProtoLimitedRiskMarginCalculationStrategy proto)
        {
            switch (proto)
            {
                case ProtoLimitedRiskMarginCalculationStrategy.ByBothSidesPositions:
                    return LimitedRiskMarginCalculationStrategy.ByBothSidesPositions;
                case ProtoLimitedRiskMarginCalculationStrategy.ByMostLossyPosition:
                    return LimitedRiskMarginCalculationStrategy.ByMostLossyPosition;
                case ProtoLimitedRiskMarginCalculationStrategy.Disabled:
                    return LimitedRiskMarginCalculationStrategy.Disabled;
                // An unmapped server value throws, with the value itself attached to the
                // exception.
                default:
                    throw new ArgumentOutOfRangeException(nameof(proto), proto, null);
            }
        }

        public static ProtoLimitedRiskMarginCalculationStrategy ToProto(this LimitedRiskMarginCalculationStrategy domain)
        {
            switch (domain)
            {
                case LimitedRiskMarginCalculationStrategy.ByBothSidesPositions:
                    return ProtoLimitedRiskMarginCalculationStrategy.ByBothSidesPositions;
                case LimitedRiskMarginCalculationStrategy.ByMostLossyPosition:
                    return ProtoLimitedRiskMarginCalculationStrategy.ByMostLossyPosition;
                case LimitedRiskMarginCalculationStrategy.Disabled:
                    return ProtoLimitedRiskMarginCalculationStrategy.Disabled;
                default:
                    // An unmapped app value throws the same way, so a new member fails loudly in
                    // either direction.
                    throw new ArgumentOutOfRangeException(nameof(domain), domain, null);
            }
        }
    }
}
