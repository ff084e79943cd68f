/*
 * Maps an autochartist's optional numeric direction to a trade side, logging a warning and an
 * error when the direction is absent.
 */
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Extensions;
using Mobile.Domain.Autochartist;
using Mobile.Domain.Traders;

namespace Mobile.ViewModels.Apps.Blotter.Items.Autochartist
{
    public static class AutochartistExtensions
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(AutochartistExtensions));

        public static bool TryToGetTradeSide(this IAutochartist autochartist, out TradeSide? tradeSide)
        {
            // Zero and positive directions give Buy, negatives give Sell, and null gives null; for
            // example 0 gives Buy and -2 gives Sell.
            tradeSide = autochartist.Direction.HasValue ? autochartist.Direction >= 0 ? TradeSide.Buy : TradeSide.Sell : null;

            if (!tradeSide.HasValue)
            {
                _logger.Warn($"Direction has unexpected value: {autochartist.Direction.ToStringOrNullValue()}");
                _logger.Error($"Unexpected direction in autochartist");
            }
            
            return tradeSide.HasValue;
        }
    }
}
