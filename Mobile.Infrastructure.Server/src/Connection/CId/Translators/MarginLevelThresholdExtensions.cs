using System;

namespace Mobile.Infrastructure.Server.Connection.CId.Translators
{
    /// <summary>The margin-call threshold travels as a whole percent (for example 50 for 50%).</summary>
    public static class MarginLevelThresholdExtensions
    {
        public static decimal ToDomainMarginLevelThreshold(this int marginLevelThreshold)
        {
            return marginLevelThreshold;
        }

        public static int ToProtoMarginLevelThreshold(this decimal marginLevelThreshold)
        {
            return (int)Math.Round(marginLevelThreshold, MidpointRounding.AwayFromZero);
        }
    }
}
