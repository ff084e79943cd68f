namespace Mobile.Domain.Copy.Followers
{
    public static class FollowerExtensions
    {
        public static string GetStrategyProviderName(this IFollower follower)
        {
            return follower.StrategyProvider?.Name;
        }
    }
}
