/*
 * Maps protocol swap calculation types onto the domain's; only pips, points and percentage are
 * known.
 */
using System;
using Core.Protobuf.Server.Common;
using Mobile.Domain.Symbols;

namespace Mobile.Infrastructure.Server.Extensions
{
    public static class SwapCalculationTypeExtensions
    {
        public static SwapCalculationType ToDomain(this ProtoSwapCalculationType swapCalculationType)
        {
            switch (swapCalculationType)
            {
                case ProtoSwapCalculationType.Pips:
                    return SwapCalculationType.Pips;
                case ProtoSwapCalculationType.Points:
                    return SwapCalculationType.Points;
                case ProtoSwapCalculationType.Percentage:
                    return SwapCalculationType.Percentage;
                default:
                    // Other values throw instead of being mapped to some unit, with the value
                    // named in the message.
                    throw new ArgumentOutOfRangeException(nameof(swapCalculationType), swapCalculationType + " not supported");
            }
        }
    }
}
