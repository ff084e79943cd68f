using System;

namespace Mobile.Domain.Copy.Followers
{
    public enum FollowerStatus
    {
        Paused,
        Active,
        Running,
        Stopping,
        Error,
        Started,
        ReadyForWithdrawal,
        Closed,
        BlockedByManager,
        BlockedByOtherConditions,
        ActiveCopy,
        StoppedOut,
        Removed,
    }
}
