using System;

namespace Mobile.Domain.Copy
{
    /// <summary>
    /// The steps of the copy requests' start (CopyAvailableRequestsStatusService), then the names
    /// its readers wait for, each the step from which that kind of request is allowed.
    /// </summary>
    public enum AvailableStatus
    {
        Unknown = -1,
        NotReady,
        CommunicatorReady,
        FilteredStrategiesLoaded,
        FollowersAndPlantStatusListLoaded,

        FollowersRequestsAllowed = FilteredStrategiesLoaded,
        // Plant statuses may be asked for once the providers' first page is in, and on after all is loaded.
        Available = FilteredStrategiesLoaded,
        CopyingCountLimit = FollowersAndPlantStatusListLoaded,
        // Favourites load last, once followers and plant statuses are in.
        Loaded = FollowersAndPlantStatusListLoaded,
    }
}
