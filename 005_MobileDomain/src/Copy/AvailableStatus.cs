using System;

namespace Mobile.Domain.Copy
{
    public enum AvailableStatus
    {
        NotReady,
        CommunicatorReady,
        FilteredStrategiesLoaded,
        FollowersRequestsAllowed,
        Loaded,
        Unknown,
        FollowersAndPlantStatusListLoaded,
        Available,
        CopyingCountLimit,
    }
}
