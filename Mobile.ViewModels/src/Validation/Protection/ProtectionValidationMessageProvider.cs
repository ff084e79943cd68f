/*
 * Chooses the error texts for stop-loss and take-profit validation. Each public method checks the
 * broker flag of the build configuration. When the flag is set, it formats a numeric limit or a
 * minimum distance. Otherwise it returns a price-rule message chosen by trade side and by whether
 * the order is a market order. The pips range validators call it when a value breaks a bound.
 */
using Core.Container.Attributes;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Traders;
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Validation.Protection
{
    [Export(InstanceKind.Singleton, typeof(IProtectionValidationMessageProvider))]
    public class ProtectionValidationMessageProvider : IProtectionValidationMessageProvider
    {
        private readonly IBuildConfiguration _buildConfiguration;

        public ProtectionValidationMessageProvider(IBuildConfiguration buildConfiguration)
        {
            _buildConfiguration = buildConfiguration;
        }

        /// <summary>
        /// Stop-loss pips above the upper bound. Elronex builds show the numeric limit -0.1, and
        /// other builds state the price rule for the given trade side and order kind.
        /// </summary>
        public string GetStopLossMaximumValueErrorMessage(TradeSide tradeSide, bool isMarket)
        {
            // use individual messages per broker
            return _buildConfiguration.IsElronexBroker
                ? string.Format(MobileStrings.TheMaximumValueIs_0, -0.1M)
                : GetStopLossErrorMessage(tradeSide, isMarket);
        }

        /// <summary>
        /// minDistance may be null; string.Format then puts an empty string in the placeholder.
        /// </summary>
        public string GetMinimumDistanceForStopLossErrorMessage(decimal? minDistance, TradeSide tradeSide, bool isMarket)
        {
            // use individual messages per broker
            return _buildConfiguration.IsElronexBroker
                ? string.Format(MobileStrings.StopLossProtectionView_TheMinimumDistanceForStopLossIs_0, minDistance)
                : GetStopLossErrorMessage(tradeSide, isMarket);
        }

        /// <summary>
        /// Take-profit pips below the lower bound. Elronex builds show the numeric limit 0.1.
        /// </summary>
        public string GetTakeProfitMinimumValueErrorMessage(TradeSide tradeSide, bool isMarket)
        {
            // use individual messages per broker
            return _buildConfiguration.IsElronexBroker
                ? string.Format(MobileStrings.TheMinimumValueIs_0, 0.1M)
                : GetTakeProfitErrorMessage(tradeSide, isMarket);
        }

        public string GetMinimumDistanceForTakeProfitErrorMessage(decimal? minDistance, TradeSide tradeSide, bool isMarket)
        {
            // use individual messages per broker
            return _buildConfiguration.IsElronexBroker
                ? string.Format(MobileStrings.StopLossProtectionView_TheMinimumDistanceForTakeProfitIs_0, minDistance)
                : GetTakeProfitErrorMessage(tradeSide, isMarket);
        }

        /// <summary>
        /// Buy: a market stop loss must be below bid and a pending one below the entry price. Sell:
        /// above ask or above the entry price.
        /// </summary>
        private static string GetStopLossErrorMessage(TradeSide tradeSide, bool isMarket)
        {
            // Any side other than Buy takes the sell branch.
            return tradeSide == TradeSide.Buy
            ? isMarket
                ? MobileStrings.StopLossLevelShouldBeLowerThanBid
                : MobileStrings.StopLossLevelShouldBeLowerThanEntryPrice
            : isMarket
                ? MobileStrings.StopLossLevelShouldBeGreaterThanAsk
                : MobileStrings.StopLossLevelShouldBeGreaterThanEntryPrice;
        }

        /// <summary>
        /// Mirrors the stop-loss choice: a Buy take profit must be above bid or the entry price,
        /// and a Sell one below ask or the entry price. Example: Sell with isMarket false gives the
        /// lower-than-entry-price message.
        /// </summary>
        private static string GetTakeProfitErrorMessage(TradeSide tradeSide, bool isMarket)
        {
            return tradeSide == TradeSide.Buy
                ? isMarket
                    ? MobileStrings.TakeProfitLevelShouldBeGreaterThanBid
                    : MobileStrings.TakeProfitLevelShouldBeGreaterThanEntryPrice
                : isMarket
                    ? MobileStrings.TakeProfitLevelShouldBeLowerThanAsk
                    : MobileStrings.TakeProfitLevelShouldBeLowerThanEntryPrice;
        }
    }
}
