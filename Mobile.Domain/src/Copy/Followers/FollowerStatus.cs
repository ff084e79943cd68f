using System;

namespace Mobile.Domain.Copy.Followers
{
    public enum FollowerStatus
    {
        Paused,
        Active,
        // The details screen reads as Running the copying status that the server reports as Active.
        Running = Active,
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
        StoppedIfLossEquity,
    }
}
