using System;
using Core.Protobuf.Server.Common;
using Mobile.Domain.Symbols;

namespace Mobile.Infrastructure.Server.Extensions
{
    public static class SymbolDistanceTypeExtensions
    {
        /// <summary>
        /// Whether the symbol's stop distances are set in points or in percent of the price.
        /// </summary>
        public static SymbolDistanceType ToDomain(this ProtoSymbolDistanceType distanceType)
        {
            switch (distanceType)
            {
                case ProtoSymbolDistanceType.SYMBOL_DISTANCE_IN_POINTS:
                    return SymbolDistanceType.Points;
                case ProtoSymbolDistanceType.SYMBOL_DISTANCE_IN_PERCENTAGE:
                    return SymbolDistanceType.Percentage;
                default:
                    throw new ArgumentOutOfRangeException(nameof(distanceType), distanceType + " not supported");
            }
        }
    }
}
