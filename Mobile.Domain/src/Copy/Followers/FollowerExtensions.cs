/*
 * Two small helpers for the follower's strategy provider and the trader account the follower
 * copies into.
 */
using Mobile.Domain.CId.Account;
namespace Mobile.Domain.Copy.Followers
{
    public static class FollowerExtensions
    {
        public static string GetStrategyProviderName(this IFollower follower)
        {
            // Null when the follower has no strategy provider; a null follower itself still
            // throws, because its property is read.
            return follower.StrategyProvider?.Name;
        }

        /// <summary>Whether the follower copies into this trader account.</summary>
        public static bool IsTraderAccountFor(this ICIdTraderAccount account, IFollower follower)
        {
            // Both trader login and plant id must match; a null account or a null follower gives
            // false.
            return account != null && follower != null && account.TraderLogin == follower.TraderLogin && account.PlantId == follower.PlantId;
        }
    }
}
