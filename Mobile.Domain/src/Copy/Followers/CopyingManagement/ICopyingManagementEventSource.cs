using System;

namespace Mobile.Domain.Copy.Followers.CopyingManagement
{
    public interface ICopyingManagementEventSource
    {
        /// <summary>Follower id and the deposit the copying started with.</summary>
        event Action<long, decimal> CopyingStarted;

        event Action<long> CopyingStopped;

        event Action<long> CopyingRestarted;
    }
}
