/*
 * Lists the statuses a strategy provider can take; an uninitialized value equals Unknown, the
 * first member.
 */
namespace Mobile.Domain.Copy.StrategyProviders
{
    public enum StrategyProviderStatus
    {
        Unknown,
        Loading,
        Active,
        Started,
        Blocked,
        Removed,
        Deleted,
        Closed,
        Stopped,
        Inactive,
        Deactivating,
        Disable,
        Passive,
        StrategyArchived,
        SimulatedFollowStrategy
    }
}
