using System;
using Core.Tools.Extensions;

namespace Mobile.Domain.Copy.Followers.CopyingManagement
{
    /// <summary>
    /// Tells that copying of a strategy started (with the deposited amount), stopped or restarted; the id is the
    /// strategy follower's. Raised by CopyingManagementService after the server accepted the request.
    /// </summary>
    public class CopyingManagementEventSource : ICopyingManagementEventSource
    {
        public event Action<long, decimal> CopyingStarted;

        public event Action<long> CopyingStopped;

        public event Action<long> CopyingRestarted;

        public void RaiseCopyingStarted(long followerId, decimal amount) => CopyingStarted.Raise(followerId, amount);

        public void RaiseCopyingStopped(long followerId) => CopyingStopped.Raise(followerId);

        public void RaiseCopyingRestarted(long followerId) => CopyingRestarted.Raise(followerId);
    }
}
