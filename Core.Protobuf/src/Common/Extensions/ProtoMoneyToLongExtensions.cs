using System;

namespace Core.Protobuf.Common.Extensions
{
    /// <summary>
    /// Converts decimal amounts to the scaled integers the server expects.
    /// </summary>
    public static class ProtoMoneyToLongExtensions
    {
        /// <summary>
        /// The largest amount whose value in cents still fits a long.
        /// </summary>
        public const long MaxProtoMoney = long.MaxValue / 100;

        public static long ToProtoMoney(this decimal money) => decimal.ToInt64(Math.Round(money * 100m, MidpointRounding.AwayFromZero));

        public static long ToProtoMoneyWithPrecision(this decimal money, int digits)
        {
            var scaled = money;
            for (var i = 0; i < digits; i++)
                scaled *= 10m;
            return decimal.ToInt64(Math.Round(scaled, MidpointRounding.AwayFromZero));
        }

        /// <summary>A price in the server's quote form (1/100000), the inverse of ToDecimalFromServerQuote.</summary>
        public static long ToServerQuote(this decimal price) => price.ToProtoMoneyWithPrecision(5);
    }
}
